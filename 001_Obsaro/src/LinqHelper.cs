/*
 * Builds LINQ expression-tree predicates from parallel string arrays of property names, values,
 * operators and join words, for three item types: DataSet, RuntimeLogItem and RCB_INFO. Each
 * public method walks the property names in order and asks its private helper for one comparison
 * per name. It then folds those comparisons left to right with And or Or into one lambda body.
 * Each helper turns the value text into a typed constant chosen by the property name, and then
 * maps the operator text to a comparison or to a string Contains call.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;
using System.Reflection;
using LogicNP.CryptoLicensing;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Has no fields, so each call builds a fresh tree and one instance can serve any number of
    /// filters.
    /// </summary>
    public class LinqHelper
    {
        #region Goose Section
        /// <summary>
        /// Method Created to create dynamic linq 
        /// This method is used to filter event for goose report
        /// We use predicate  to pass condition 
        /// Suppose condition like Header.RecviedTime>=convert.todatetime("11/09/2016 10:15:10 am") where t=>t.Header.RecviedTime>=convert.todatetime("11/09/2016 10:19:10 am") this we use to filter data.
        /// </summary>
        /// <param name="PropertyNames"></param>
        /// <param name="Values"></param>
        /// <param name="Operator"></param>
        /// <param name="JoinCondition"></param>
        /// <returns></returns>
        public Expression<Func<DataSet, bool>> GetLinqConditionForGoose(string[] PropertyNames, string[] Values, string[] Operator, string[] JoinCondition)
        {
            // One parameter is shared by every comparison, so the whole body refers to the single
            // parameter that the final lambda declares; a separate parameter per comparison would
            // leave the body using parameters the lambda does not bind.
            ParameterExpression ParamExp = Expression.Parameter(typeof(DataSet), "dataset");//Create parameter expression like t.Header.RecviewedTime
            Expression exp1 = null;
            Expression exp2 = null;
            // Count indexes Values and Operator in step with PropertyNames, so both need at least
            // as many entries; JoinCondition[Count - 1] links item Count to what came before, so
            // it needs one fewer entry.
            int Count = 0;
            Expression bodyExp = null;

            foreach (string PropertyName in PropertyNames)
            {

                if (Count == 0)
                {
                    exp1 = GetExpressionForGoose(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    bodyExp = exp1;
                }
                else if (Count == 1)
                {
                    exp2 = GetExpressionForGoose(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    // The join words are matched case-sensitively, and any word other than exactly
                    // "Or" falls back to And. Expression.And and Expression.Or are the
                    // non-short-circuit operators, so both sides are always evaluated; on bool
                    // operands they still give the logical result.
                    if (JoinCondition[Count - 1].Equals("And"))
                    {
                        bodyExp = Expression.And(exp1, exp2);
                    }
                    else if (JoinCondition[Count - 1].Equals("Or"))
                    {
                        bodyExp = Expression.Or(exp1, exp2);
                    }
                    else
                    {
                        bodyExp = Expression.And(exp1, exp2);
                    }
                }
                else
                {
                    // The fold leans left: names A, B, C with joins "Or", "And" give ((A Or B) And
                    // C), not A Or (B And C).
                    exp2 = GetExpressionForGoose(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    if (JoinCondition[Count - 1].Equals("And"))
                    {
                        bodyExp = Expression.And(bodyExp, exp2);
                    }
                    else if (JoinCondition[Count - 1].Equals("Or"))
                    {
                        bodyExp = Expression.Or(bodyExp, exp2);
                    }
                    else
                    {
                        bodyExp = Expression.And(bodyExp, exp2);
                    }
                }
                Count++;
            }
           // If PropertyNames is empty, bodyExp stays null and Expression.Lambda throws
           // ArgumentNullException; a null comparison from the helper makes Expression.And or Or
           // throw in the same way.
           return Expression.Lambda<Func<DataSet, bool>>(bodyExp, ParamExp);
        }

        private Expression GetExpressionForGoose(ParameterExpression _ParamExp, string PropertyName, string Value, string Operator)
        {
            // Expression.Property throws ArgumentException when the item type has no property with
            // this exact name.
            Expression DynamicExpression = Expression.Property(_ParamExp,PropertyName);
            Expression _ExpressiionVal= null;
            // The constant's type has to match the property's type for the comparison to build.
            // Time values need the exact 12-hour format with an en-US AM/PM designator, for
            // example "2016/11/09 10:15:10.000 AM"; any other text makes ParseExact throw
            // FormatException, which is not caught here.
            if (PropertyName.Equals("MsgArraivalTime"))
            {
                _ExpressiionVal = Expression.Constant(DateTime.ParseExact(Value, "yyyy/MM/dd hh:mm:ss.fff tt", CultureInfo.CreateSpecificCulture("en-US")));
            }
            else if (PropertyName.Equals("SeqNo"))
            {
                _ExpressiionVal = Expression.Constant(int.Parse(Value));
            }
            else if (PropertyName.Equals("ISGoose"))
            {
                _ExpressiionVal = Expression.Constant(bool.Parse(Value));
            }
            else 
            {
                // For string-typed properties only ==, != and Contains can be built, because
                // string defines no ordering operators; >, >=, < and <= then throw
                // InvalidOperationException.
                _ExpressiionVal = Expression.Constant(Value);
            }
            MethodInfo method;
            switch (Operator)
            {
                case "==":
                   return Expression.Equal(DynamicExpression, _ExpressiionVal);
                case">":
                   return Expression.GreaterThan(DynamicExpression, _ExpressiionVal);
                case ">=":
                    return Expression.GreaterThanOrEqual(DynamicExpression, _ExpressiionVal);
                case "<":
                    return Expression.LessThan(DynamicExpression, _ExpressiionVal);
                case "<=":
                    return Expression.LessThanOrEqual(DynamicExpression, _ExpressiionVal);
                case "!=":
                   return Expression.NotEqual(DynamicExpression, _ExpressiionVal);
                // Calls the instance method string.Contains(string) on the property value, which
                // is an ordinal, case-sensitive substring test. The value is re-wrapped as a
                // string constant in case a typed constant was built above. When the compiled
                // predicate runs, an item whose property is null throws NullReferenceException.
                case "Contains":
                     method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                    _ExpressiionVal = Expression.Constant(Value, typeof(string));
                    return Expression.Call(DynamicExpression, method, new[] { _ExpressiionVal });
            }
            // Any other operator text, including different casing such as "contains", ends here
            // with null, and the caller then throws while combining or wrapping it.
            return null;
        }

        #endregion
        #region Run Time Section
        /// <summary>
        /// Uses the same left fold and join rules as the goose builder, applied to RuntimeLogItem.
        /// </summary>
        public Expression<Func<RuntimeLogItem, bool>> GetLinqConditionForRunTime(string[] PropertyNames, string[] Values, string[] Operator, string[] JoinCondition)
        {
            ParameterExpression ParamExp = Expression.Parameter(typeof(RuntimeLogItem), "runtimelogItem");//Create parameter expression like t.Header.RecviewedTime
            Expression exp1 = null;
            Expression exp2 = null;
            int Count = 0;
            Expression bodyExp = null;

            foreach (string PropertyName in PropertyNames)
            {

                if (Count == 0)
                {
                    exp1 = GetExpressionForRunTime(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    bodyExp = exp1;
                }
                else if (Count == 1)
                {
                    exp2 = GetExpressionForRunTime(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    if (JoinCondition[Count - 1].Equals("And"))
                    {
                        bodyExp = Expression.And(exp1, exp2);
                    }
                    else if (JoinCondition[Count - 1].Equals("Or"))
                    {
                        bodyExp = Expression.Or(exp1, exp2);
                    }
                    else
                    {
                        bodyExp = Expression.And(exp1, exp2);
                    }
                }
                else
                {
                    exp2 = GetExpressionForRunTime(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    if (JoinCondition[Count - 1].Equals("And"))
                    {
                        bodyExp = Expression.And(bodyExp, exp2);
                    }
                    else if (JoinCondition[Count - 1].Equals("Or"))
                    {
                        bodyExp = Expression.Or(bodyExp, exp2);
                    }
                    else
                    {
                        bodyExp = Expression.And(bodyExp, exp2);
                    }
                }
                Count++;
            }
            return Expression.Lambda<Func<RuntimeLogItem, bool>>(bodyExp, ParamExp);
        }

        private Expression GetExpressionForRunTime(ParameterExpression _ParamExp, string PropertyName, string Value, string Operator)
        {
            Expression DynamicExpression = Expression.Property(_ParamExp, PropertyName);
            Expression _ExpressiionVal = null;
            // RecviedTime is parsed with DateTime.Parse under the current culture, so unlike the
            // goose and report time filters it accepts any date text that culture can read.
            if (PropertyName.Equals("RecviedTime"))
            {
                 _ExpressiionVal=Expression.Constant(DateTime.Parse(Value));
            }
            else
            {
                // Every other property is compared as a plain string, so only ==, != and Contains
                // can be built for those properties.
                _ExpressiionVal = Expression.Constant(Value);
            }
            MethodInfo method;
            switch (Operator)
            {
                case "==":
                    return Expression.Equal(DynamicExpression, _ExpressiionVal);
                case ">":
                    return Expression.GreaterThan(DynamicExpression, _ExpressiionVal);
                case ">=":
                    return Expression.GreaterThanOrEqual(DynamicExpression, _ExpressiionVal);
                case "<":
                    return Expression.LessThan(DynamicExpression, _ExpressiionVal);
                case "<=":
                    return Expression.LessThanOrEqual(DynamicExpression, _ExpressiionVal);
                case "!=":
                    return Expression.NotEqual(DynamicExpression, _ExpressiionVal);
                case "Contains":
                    method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                    _ExpressiionVal = Expression.Constant(Value, typeof(string));
                    return Expression.Call(DynamicExpression, method, new[] { _ExpressiionVal });
            }
            return null;
        }
        #endregion
        #region Reports
        /// <summary>
        /// Uses the same left fold and join rules as the goose builder, applied to RCB_INFO items
        /// through the helper below.
        /// </summary>
        public Expression<Func<RCB_INFO, bool>> GetLinqConditionForReport(string[] PropertyNames, string[] Values, string[] Operator, string[] JoinCondition)
        {
            ParameterExpression ParamExp = Expression.Parameter(typeof(RCB_INFO), "RCB_INFO");//Create parameter expression like t.Header.RecviewedTime
            Expression exp1 = null;
            Expression exp2 = null;
            int Count = 0;
            Expression bodyExp = null;

            foreach (string PropertyName in PropertyNames)
            {

                if (Count == 0)
                {
                    exp1 = GetExpressionForReport(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    bodyExp = exp1;
                }
                else if (Count == 1)
                {
                    exp2 = GetExpressionForReport(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    if (JoinCondition[Count - 1].Equals("And"))
                    {
                        bodyExp = Expression.And(exp1, exp2);
                    }
                    else if (JoinCondition[Count - 1].Equals("Or"))
                    {
                        bodyExp = Expression.Or(exp1, exp2);
                    }
                    else
                    {
                        bodyExp = Expression.And(exp1, exp2);
                    }
                }
                else
                {
                    exp2 = GetExpressionForReport(ParamExp, PropertyName, Values[Count], Operator[Count]);
                    if (JoinCondition[Count - 1].Equals("And"))
                    {
                        bodyExp = Expression.And(bodyExp, exp2);
                    }
                    else if (JoinCondition[Count - 1].Equals("Or"))
                    {
                        bodyExp = Expression.Or(bodyExp, exp2);
                    }
                    else
                    {
                        bodyExp = Expression.And(bodyExp, exp2);
                    }
                }
                Count++;
            }
            return Expression.Lambda<Func<RCB_INFO, bool>>(bodyExp, ParamExp);
        }

        private Expression GetExpressionForReport(ParameterExpression _ParamExp, string PropertyName, string Value, string Operator)
        {
            // Any exception from an unknown property, unparseable value text or mismatched types
            // is written to the log, and null is returned. The caller then throws when it combines
            // or wraps that null, outside this handler.
            try
            {
                Expression DynamicExpression = _ParamExp;
               // RcbRef is read directly from the RCB_INFO item, while every other name goes
               // through its Header, so "SqNum" becomes RCB_INFO.Header.SqNum.
               if(!PropertyName.Equals("RcbRef"))
               {
                   DynamicExpression = Expression.Property(_ParamExp, "Header");
               }
               
               DynamicExpression = Expression.Property(DynamicExpression, PropertyName);
                Expression _ExpressiionVal = null;
                // Both time properties use the same exact en-US 12-hour format as the goose
                // filter, so text such as "2016/11/09 10:15:10.000 AM" parses.
                if (PropertyName.Equals("RecviedTime") || PropertyName.Equals("ArraivalTime"))
                {
                    _ExpressiionVal = Expression.Constant(DateTime.ParseExact(Value, "yyyy/MM/dd hh:mm:ss.fff tt", CultureInfo.CreateSpecificCulture("en-US")));
                }
                else if(PropertyName.Equals("SqNum"))
                {
                    // SqNum text must be a whole number that fits in an int; anything else makes
                    // int.Parse throw, and the handler below logs it and returns null.
                    _ExpressiionVal = Expression.Constant(int.Parse(Value));
                }
                else
                {
                    _ExpressiionVal = Expression.Constant(Value);
                }
                MethodInfo method;
                switch (Operator)
                {
                    case "==":
                        return Expression.Equal(DynamicExpression, _ExpressiionVal);
                    case ">":
                        return Expression.GreaterThan(DynamicExpression, _ExpressiionVal);
                    case ">=":
                        return Expression.GreaterThanOrEqual(DynamicExpression, _ExpressiionVal);
                    case "<":
                        return Expression.LessThan(DynamicExpression, _ExpressiionVal);
                    case "<=":
                        return Expression.LessThanOrEqual(DynamicExpression, _ExpressiionVal);
                    case "!=":
                        return Expression.NotEqual(DynamicExpression, _ExpressiionVal);
                    case "Contains":
                        method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                        _ExpressiionVal = Expression.Constant(Value, typeof(string));
                        return Expression.Call(DynamicExpression, method, new[] { _ExpressiionVal });
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return null;
        }
        #endregion
    }
}
