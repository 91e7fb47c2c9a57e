/*
 * Basic attribute types used by the data template generator, numbered implicitly from BOOLEAN at
 * 0. Because the numbers are positional, inserting a member shifts every later value.
 */
using System;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    /// <summary> 
    /// See IEC 61850-7-2 
    /// Ed 2.0
    /// </summary>
    public enum BasicTypeEnum
    {
        BOOLEAN,
        INT8,
        INT16,
        INT24,//24 bit system 
        INT32,
        INT128,

        /// <summary>
        /// The unsigned variants start here at 6, right after INT128 at 5.
        /// </summary>
        INT8U,
        INT16U,
        INT24U,
        INT32U,

        FLOAT32,
        FLOAT64,
        Enum,
        Dbpos,
        Tcmd,
        Quality,
        Timestamp,
        VisString32,
        VisString64,
        VisString129,
        VisString255,
        Octet64,
        Struct,
        EntryTime,
        Unicode255,
        VisString65,
        Check,
        ObjRef,
        Currency,
        PhyComAddr,
        TrgOps,
        OptFlds,
        SvOptFlds,
        //Ed2- 2 
        Extension,
    }
}
