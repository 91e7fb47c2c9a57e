/*
 * Typed list of TestMessage records, plus helpers that create, log and format them. AddMessage is
 * the common path for the three Add*Message helpers and LogAndRecordException. It stamps each
 * message with Normal status and the local time, logs it as a warning and appends it. The parse
 * helpers return a supplied default when parsing fails and record the failure as a message.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using log4net;
using System.Reflection;
namespace F6InterComm
{
	public class TestMessageCollection : BusinessCollectionBase 
	{
		public TestMessage this[int index] 
		{
			get 
			{
				return (TestMessage)List[index];
			}
		}

		public void Add(TestMessage item) 
		{
			List.Add(item);
		}
	
		public void AddRange(TestMessageCollection items)
		{
			base.AddRange(items);
		}

		public void CopyTo(TestMessage[] array, int index) 
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(TestMessage item) 
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TestMessage item) 
		{
			List.Insert(index, item);
		}

		public void Remove(TestMessage item) 
		{
			List.Remove(item);
		}

		public bool Contains(TestMessage item) 
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Stops at the first NullReferenceException, for example from a null entry, and returns
		/// the lines built so far.
		/// </summary>
		public string GetAllTestMessage()
		{
			StringBuilder oResult = new StringBuilder();
			try
			{
				foreach(TestMessage oMessage in this)
					oResult.Append(FormatTestMessage(oMessage));
			}
			catch (NullReferenceException)
			{
				return oResult.ToString();
			}
			return oResult.ToString();
		}

		public string FormatTestMessage(TestMessage message)
		{
			StringBuilder oResult = new StringBuilder();
			// Tab-separated severity name, text and field, ending in Environment.NewLine:
			// "Warning<TAB>Out of range<TAB>Frequency".
			oResult.AppendFormat("{0}\t{1}\t{2}", message.Severity, message.ExceptionMessageText, message.FieldName);
			oResult.Append(Environment.NewLine);

			return oResult.ToString();
		}

		public void AddMessage(string messageText, Guid associatedObjectId, string fieldName, ESeverity severity)
		{
			TestMessage oResult = new TestMessage();
			oResult.ExceptionMessageText = messageText;
			oResult.AssociatedObject = associatedObjectId;
			oResult.FieldName = fieldName;
			oResult.Severity = severity;
			oResult.Status = EStatus.Normal;
			oResult.TimeStamp = DateTime.Now;
			// Logged under this class's own logger at Warn, whatever the message's severity.
			ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
			log.Warn(oResult.ExceptionMessageText); 
			this.Add(oResult);
		}

		public void AddInformationMessage(string informationMessageText, Guid associatedObjectId, string fieldName)
		{
			AddMessage(informationMessageText, associatedObjectId, fieldName, ESeverity.Information);
		}

		public void AddWarningMessage(string warningMessageText, Guid associatedObjectId, string fieldName)
		{
			AddMessage(warningMessageText, associatedObjectId, fieldName, ESeverity.Warning);
		}

		public void AddUrgentMessage(string urgentMessageText, Guid associatedObjectId, string fieldName)
		{
			AddMessage(urgentMessageText, associatedObjectId, fieldName, ESeverity.Urgent);
		}
		
		public void LogAndRecordException(Exception exception, Type type, ESeverity severity, string messageText, Guid associatedObjectId, string fieldName)
		{
			// Records the message first, then logs the full exception at Error under the caller's
			// type, so each call produces both a Warn entry and an Error entry.
			AddMessage(messageText, associatedObjectId, fieldName, severity );
			ILog log = LogManager.GetLogger(type);
			log.Error(exception.ToString());
		}

		/// <summary>
		/// A null or malformed input is recorded as Warning and an overflow as Urgent, and iDefault
		/// is returned in each case. Any other exception type propagates.
		/// </summary>
		public int TryStringToInt(string sString, int iDefault, Type type, string messageText, Guid associatedObjectId, string fieldName)
		{
			int iResult = iDefault;

			try
			{
				iResult = FileHelper.StringToInt(sString);
			}
			catch(ArgumentNullException exception)
			{
				LogAndRecordException(exception, type, ESeverity.Warning, messageText, associatedObjectId, fieldName);
			}
			catch(FormatException exception)
			{
				LogAndRecordException(exception, type, ESeverity.Warning, messageText, associatedObjectId, fieldName);
			}
			catch(OverflowException exception)
			{
				LogAndRecordException(exception, type, ESeverity.Urgent, messageText, associatedObjectId, fieldName);
			}

			return iResult;
		}

		public double TryStringToDouble(string sString, int dDefault, Type type, string messageText, Guid associatedObjectId, string fieldName)
		{
			// The default arrives as an int and is widened to double.
			double dResult = dDefault;

			try
			{
				dResult = FileHelper.StringToDouble(sString);
			}
			catch(ArgumentNullException exception)
			{
				LogAndRecordException(exception, type, ESeverity.Warning, messageText, associatedObjectId, fieldName);
			}
			catch(FormatException exception)
			{
				LogAndRecordException(exception, type, ESeverity.Warning, messageText, associatedObjectId, fieldName);
			}
			catch(OverflowException exception)
			{
				LogAndRecordException(exception, type, ESeverity.Urgent, messageText, associatedObjectId, fieldName);
			}

			return dResult;
		}

		
	}
}
