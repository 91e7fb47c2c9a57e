/*
 * Receives GOOSE and GSSE messages from a native library loaded at run time, either by polling it
 * for pipe-delimited text or through callbacks it invokes, and turns them into datasets, IEDs and
 * logical devices in the shared GlobalVariables model. The first message for a dataset builds its
 * DO/DA structure and registers it, then queues it for a background thread that raises
 * OnNewDatasetDiscovered one item at a time. Later messages update the existing data attributes
 * and push the values to live data, trend and widget listeners. StartDiscovery, or GetNetworkIDs
 * followed by StartDiscoveryEx, must run before any message arrives, and StopDiscovery halts the
 * threads and releases the library. The threads share the library handle, the new dataset queue
 * and the logging flag; while that flag is set, each processed dataset is deep-copied into the
 * logged items on a short-lived thread.
 */
using System;
using System.Collections.Generic;
using IO = System.IO;
using Resources = System.Resources;
using Runtime = System.Runtime;
using Threading = System.Threading;
using Windows = System.Windows;

namespace Obsaro
{
	/// <summary>
	/// One instance owns the library handle, the worker threads and three log writers. Its fields
	/// are shared across threads without locks, except that enqueue and dequeue on the new dataset
	/// queue run under a lock.
	/// </summary>
	[Serializable()]
	public class DiscoveryHelper
	{

		#region Dobgoose
		/// <summary>
		/// These are Win32 loader entry points. The library is loaded by path, and each export is
		/// found by name with GetProcAddress and wrapped with Marshal.GetDelegateForFunctionPointer
		/// before it is called.
		/// </summary>
		[Runtime.InteropServices.DllImport("kernel32")]
		public static extern nint LoadLibrary(string lpLibFileName);
		[Runtime.InteropServices.DllImport("kernel32")]
		public static extern bool FreeLibrary(nint hLibModule);
		[Runtime.InteropServices.DllImport("kernel32", CharSet = Runtime.InteropServices.CharSet.Ansi)]
		public static extern nint GetProcAddress(nint hModule, string lpProcName);
		/// <summary>
		/// These are the delegate shapes for the library exports. Each one is bound to a pointer
		/// found by export name, so its signature must agree with the export on the native side.
		/// </summary>
		private delegate void DelDGCleanMemory();
		[Runtime.InteropServices.UnmanagedFunctionPointer(Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate string delDGGetNetworkCardIDStr();
		private delegate string DelDGGetMonitorStr();
		private delegate void DelDGSetMonitorCSStrMode();
		private delegate string DelDGSetNetworkID(string nwID);
		private delegate void DelDGStopMonitor();

		/// <summary>
		/// Takes a pointer to a caller-owned buffer and the size it may use; GetNetworkIDs passes
		/// 5000 for a 5030-byte buffer.
		/// </summary>
		private delegate int DelGetNetworkIDs(nint networkIDIntPtr, Int32 ptrSize);


		/// <summary>
		/// Module handle of the native library, shared by every method here, where zero means not
		/// loaded. GetNetworkIDs and initializeDobGoose load it on demand, and StopDiscovery frees
		/// it and sets it back to zero so the next start loads it again.
		/// </summary>
		nint m_PDSDll = IntPtr.Zero;
		/// <summary>
		/// Resolved from the application's startup folder when the object is constructed.
		/// </summary>
		private string DLLPath = Windows.Forms.Application.StartupPath + "\\GSServer.dll";
		private nint m_DobGooseAddress = IntPtr.Zero;
		#endregion

		#region Local variables
		private const Int32 s_SLEEP_DELAY_ON_NODISCOVERY_ms = 10;	// 10 ms delay
		/// <summary>
		/// Positions of the header fields in a message split on '|'. Data value pairs start after
		/// them at RAW_COUNT + 4, that is field 17, as a type token followed by its value.
		/// RAW_COUNT is also read as a field in its own right, in the constructor slot that
		/// readGOOSEData fills with the VLAN.
		/// </summary>
		private const Int32 RAW_TYPE = 0;
		private const Int32 RAW_APPID = 1;
		private const Int32 RAW_GCR = 2;
		private const Int32 RAW_DSR = 3;
		private const Int32 RAW_TIMES = 4;
		private const Int32 RAW_STATE = 5;
		private const Int32 RAW_SEQ = 6;
		private const Int32 RAW_TSTMD = 7;
		private const Int32 RAW_CONFIGREV = 8;
		private const Int32 RAW_NDFLG = 9;
		private const Int32 RAW_PHASE = 10;
		private const Int32 RAW_MAC = 11;
		private const Int32 RAW_APPIDN = 12;
		private const Int32 RAW_COUNT = 13;

		/// <summary>
		/// Shared model that every handler reads and changes: the IED collection, the dataset
		/// collection, the seen-dataset keys, live data and the logged items.
		/// </summary>
		private GlobalVariables m_GlobalVars;
		private Queue<string> m_DiscvMsgQueue;
		private bool m_bIsFake = false;
		private Threading.Thread m_thDiscoveryThread;
		/// <summary>
		/// Index of the last fake message handed out; -1 means none yet, so GetFakeMessage starts
		/// at entry 0.
		/// </summary>
		private Int32 m_ixFake = -1;
		private IO.StreamWriter m_LogStreamWriter = null;
		private IO.StreamWriter m_ErrorLogStrmWriter = null;
		/// <summary>
		/// The message handlers check this for each dataset they process. When it is true, each
		/// dataset is deep-copied into the logged items on a new thread.
		/// </summary>
		private bool m_IsLogEnabled;
		/// <summary>
		/// Holds the latest logging delegate. It is overwritten for each message, and each started
		/// thread keeps the dataset its own delegate captured.
		/// </summary>
		private Threading.ThreadStart thLogMessage;
		/// <summary>
		/// Started once by SetAddNewlyDiscoveredMessageThreadState and never cleared, so at most
		/// one dispatch thread exists per instance.
		/// </summary>
		private Threading.Thread _thdSendNewlyAddedMsgToSubstation;
		private bool _processingDatasetQueue;
		/// <summary>
		/// Runs initializeDobGoose so the native setup does not block the caller of StartDiscovery;
		/// StopDiscovery aborts it if it is still running.
		/// </summary>
		private Threading.Thread thTempStartDob;
		private Int32 iTempIEDIndex;
		private Int32 iTempDatasetIndex;
		#endregion

		#region Event 

		/// <summary>
		/// Raised by ValueChanged with the changed item.
		/// </summary>
		public event DataSetItemValueChangeEventHandler OnDataSetItemValueChange;
		#region Live Data Events
		/// <summary>
		/// Raised with LiveDataItem.ItemIndex after that item's value, times and counters have been
		/// written.
		/// </summary>
		public event LiveDataUpdateEventHandler LiveDataUpdated;
		/// <summary>
		/// Raised with the data attribute itself when its dataset has a trend, widget or COMTRADE
		/// entry in UIDisplayConfiguration.
		/// </summary>
		public event TrendnWidgetItemUpdateEventHandler TrendnWidgetItemValueUpdated;

		public delegate void LiveDataUpdateEventHandler(int ItemIndex);
		public delegate void TrendnWidgetItemUpdateEventHandler(DA DAItem);
		#endregion

		#region Discovery events
		/// <summary>
		/// Raised from the dispatch thread, one queued dataset at a time, and not from the thread
		/// that parsed the message, so handlers that touch controls must marshal to the UI thread.
		/// </summary>
		public event DiscoverNewDatasetEventHandler OnNewDatasetDiscovered;
		/// <summary>
		/// OnNewIEDDiscovered and OnNewLDeviceDiscovered are raised by CreateIEDnLD on whichever
		/// thread delivered the message: the discovery thread or the thread the library uses for
		/// its callback.
		/// </summary>
		public event DiscoverNewIEDEventHandler OnNewIEDDiscovered;
		public event DiscoverNewLDeviceEventHandler OnNewLDeviceDiscovered;
		public delegate void DiscoverNewDatasetEventHandler(DataSet dataset, string IEDName, string LDName);
		public delegate void DiscoverNewIEDEventHandler(IED IED);
		public delegate void DiscoverNewLDeviceEventHandler(LogicalDevice LD, string IEDName);
		#region Logging events
		/// <summary>
		/// Raised after a deep copy of a dataset has been added to the logged items.
		/// </summary>
		private event LogNewGooseItemEventHandler OnNewGooseItemLogged;
		private delegate void LogNewGooseItemEventHandler(DataSet GooseDataset);
		#endregion

		#endregion

		#endregion

		#region "Properties"

		/// <summary>
		/// Asks the native library for its network card list and returns it as an ANSI string. It
		/// returns "" when the library or the export is missing and null when anything throws, so
		/// callers must handle both. Loading the library here also leaves m_PDSDll set, which
		/// StartDiscoveryEx relies on.
		/// </summary>
		public string GetNetworkIDs()
		{
			try
			{
				if (m_PDSDll == IntPtr.Zero)
				{
					m_PDSDll = LoadLibrary(DLLPath);
					m_GlobalVars._ApplicationLog.AddNewLog("DOBGoose dll path: " + DLLPath, "DOBGoose dll", AppLog.LogTypes.Info);
					if (m_PDSDll == IntPtr.Zero)
					{
						m_GlobalVars._ApplicationLog.AddNewLog("Get network ids", "Unable to load DOBGoose dll", AppLog.LogTypes.Error );
						return "";
					}
				}
				// The export is looked up again on every call; only the module handle is kept
				// between calls.
				IntPtr pDGGetNetworkCardIDStr = GetProcAddress(m_PDSDll, "get_net_card_id_list");
				if (pDGGetNetworkCardIDStr == IntPtr.Zero)
				{
					m_GlobalVars._ApplicationLog.AddNewLog("Get network ids", "Unable to load the DGGetNetworkCardIDStr method from DOBGoose dll", AppLog.LogTypes.Error);
					return "";
				}
				DelGetNetworkIDs DGGetNetworkCardIDStr = (DelGetNetworkIDs)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pDGGetNetworkCardIDStr, typeof(DelGetNetworkIDs));
				//Since the operation needs to populate the new string buffer with data, we have to allocate the buffer and put the data into it.
				byte[] bData = new byte[5030];
				// Every byte except the last is nonzero, so PtrToStringAnsi stops at the first
				// zero the native call writes, or at the final byte if it writes none.
				for (int i = 0; i < bData.Length; i++)
				{
					bData[i] = 1;
				}
				bData[bData.Length - 1] = 0;
				nint ptrToData = Runtime.InteropServices.Marshal.AllocHGlobal(bData.Length);
				Runtime.InteropServices.Marshal.Copy(bData, 0, ptrToData, 5030);

				// The size passed is 5000, so the last 30 bytes of the 5030-byte buffer lie
				// outside what the native code is told it may write, and the terminator at the end
				// stays in place.
				DGGetNetworkCardIDStr(ptrToData, 5000);

				string str = Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrToData);
				// The unmanaged buffer is freed only after the string has been copied out into
				// managed memory.
				Runtime.InteropServices.Marshal.FreeHGlobal(ptrToData);
				return str;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery-Get network ids", ex.Message, AppLog.LogTypes.AppError);
				return null;
			}

		}

		/// <summary>
		/// Runs on thTempStartDob. It selects the card in the native library, switches the monitor
		/// mode, then starts DiscoveryLoop and the dispatch thread. A failed load or a missing
		/// export returns quietly, with no thread started and nothing logged.
		/// </summary>
		private void initializeDobGoose()
		{
			try
			{
				Resources.ResourceManager RM;
				string languageXML;
				// English fallback used when the localized resource cannot be loaded; any
				// exception from the resource lookup is ignored.
				string translated = "Could not continue scanning. Network card not found.";
				try
				{
					languageXML = GStaticVars.GetLanguageResourceFile("Message Labels");
					RM = new Resources.ResourceManager(languageXML, typeof(frmParent).Assembly);
					translated = RM.GetString("DiscoveryHelperString1");

				}
				catch (Exception) { }

				string networkCard = GStaticVars.sCurrentNetworkCardID;
				// The message box is shown only for an empty card ID; any nonempty ID goes on.
				if (networkCard.Length == 0 && networkCard.Length < 2)
				{
					Windows.Forms.MessageBox.Show(translated, "Error", Windows.Forms.MessageBoxButtons.OK, Windows.Forms.MessageBoxIcon.Hand);
					return;
				}
				// Keeps the text after the first ": ", so "Ethernet: ABC" gives "ABC". Without ":
				// ", IndexOf returns -1 and Substring(1) drops only the first character, so "ABC"
				// becomes "BC".
				networkCard = networkCard.Substring(networkCard.IndexOf(": ") + 2);

				if (m_PDSDll == IntPtr.Zero)
				{
					m_PDSDll = LoadLibrary(DLLPath);
					if (m_PDSDll == IntPtr.Zero)
						return;
				}
				IntPtr pDGSetNetworkID = GetProcAddress(m_PDSDll, "DGSetNetworkCardIDStr");
				if (pDGSetNetworkID == IntPtr.Zero)
					return;
				DelDGSetNetworkID DGSetNetworkID = (DelDGSetNetworkID)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pDGSetNetworkID, typeof(DelDGSetNetworkID));
				// The card must be set before the monitor mode is set and before DiscoveryLoop
				// starts polling DGGetMonitorStr.
				string retStr = DGSetNetworkID(networkCard);

				IntPtr pDGSetMonitorCSStrMode = GetProcAddress(m_PDSDll, "DGSetMonitorCSStrMode");
				if (pDGSetMonitorCSStrMode == IntPtr.Zero)
					return;

				DelDGSetMonitorCSStrMode DGSetMonitorCSStrMode = (DelDGSetMonitorCSStrMode)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pDGSetMonitorCSStrMode, typeof(DelDGSetMonitorCSStrMode));
				DGSetMonitorCSStrMode();

				// DiscoveryLoop runs on a foreground thread, so it keeps the process alive until
				// StopDiscovery or the finalizer aborts it.
				m_thDiscoveryThread = new Threading.Thread(new Threading.ThreadStart(this.DiscoveryLoop));

				m_thDiscoveryThread.Name = "Discovery Thread";
				m_thDiscoveryThread.Start();
				Threading.Thread.Sleep(5);

				m_PauseAddDatasetThrdHanlde.Set();

				// Starts the dispatch thread only if the parent form already reports that
				// discovery is running.
				SetAddNewlyDiscoveredMessageThreadState();
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Checks that a network card is selected, showing the localized error and returning false
		/// when the ID is empty. It does not call the native library.
		/// </summary>
		public bool setNetworkID()
		{
			Resources.ResourceManager RM;
			string languageXML;
			string translated = "Could not continue scanning. Network card not found.";
			try
			{
				languageXML = GStaticVars.GetLanguageResourceFile("Message Labels");
				RM = new Resources.ResourceManager(languageXML, typeof(frmParent).Assembly);
				translated = RM.GetString("DiscoveryHelperString1");

			}
			catch (Exception) { }

			string networkCard = GStaticVars.sCurrentNetworkCardID;
			if (networkCard.Length == 0 && networkCard.Length < 2)
			{
				Windows.Forms.MessageBox.Show(translated, "Error", Windows.Forms.MessageBoxButtons.OK, Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			networkCard = networkCard.Substring(networkCard.IndexOf(": ") + 2);

			return true;
		}

		/// <summary>
		/// Starts SendNewlyAddedMsgToSubstation the first time it is called while
		/// frmParent.m_IsDiscovering is true. Later calls find the thread field already set and do
		/// nothing.
		/// </summary>
		public void SetAddNewlyDiscoveredMessageThreadState()
		{
			try
			{
				if (!frmParent.m_IsDiscovering)
				{
					return;
				}
				else if (_thdSendNewlyAddedMsgToSubstation == null )
				{
					_thdSendNewlyAddedMsgToSubstation = new Threading.Thread(SendNewlyAddedMsgToSubstation);
					// The thread is a background thread, so its endless loop does not keep the
					// process alive.
					_thdSendNewlyAddedMsgToSubstation.IsBackground = true;
					_thdSendNewlyAddedMsgToSubstation.Start();
				}
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Endless polling loop that drains the new dataset queue one item per pass. Each raised
		/// event is followed by a 50 ms pause and each pass by a 2 ms pause, so with a handler
		/// attached, 100 queued datasets take at least 5.2 s to deliver. It exits only if an
		/// exception escapes, which is logged.
		/// </summary>
		private void SendNewlyAddedMsgToSubstation()
		{
			try
			{
				DataSet dsTemp = null;
				while (true)
				{
					// The queue is a plain Queue<T> shared with the discovery thread, which
					// enqueues into it, and both sides lock on the queue itself.
					if (_newlyAddedDatasetCollection.Count > 0 )
					{
						// While the substation grid reports busy, the item stays queued and the
						// loop retries every 1 ms.
						if ( GStaticVars._IsSubstationMsgGridBusy )
						{
							Threading.Thread.Sleep(1);
							continue;
						}
						// This flag is set only around the dequeue and the event call. The GSSE
						// branch of AddNewDataset queues under the lock whether or not it is true.
						_processingDatasetQueue = true;
						lock (_newlyAddedDatasetCollection)
						{
							dsTemp = _newlyAddedDatasetCollection.Dequeue();
						}
						// If no handler is attached, the item is still dequeued and then dropped.
						if (OnNewDatasetDiscovered != null)
						{
							OnNewDatasetDiscovered(dsTemp, dsTemp.IEDName, dsTemp.LDName);
							Threading.Thread.Sleep(50);
						}
						_processingDatasetQueue = false;
					}
					Threading.Thread.Sleep(2);
				}
			}
			catch (Exception ex )
			{
				LogUtils.Instance.WriteToLog( ex.Message + "\t" + ex.StackTrace );
			}
		}
		public bool bAddNewDataset = true;

		public bool GetLoggingStatus()
		{
			return m_IsLogEnabled;
		}

		#endregion
		#region "Public functions"
		#region Constructor

		/// <summary>
		/// Opens Discovery.log, ErrorLog.log and DobGooseDiscovery.log under AppDataPath, each
		/// truncated and auto-flushed. If one fails to open, the writers after it stay null and the
		/// error goes to the application log.
		/// </summary>
		public DiscoveryHelper(GlobalVariables GlobalVars)
		{
			try
			{
				m_GlobalVars = GlobalVars;
				m_DiscvMsgQueue = new Queue<string>(10001);
				m_LogStreamWriter = new IO.StreamWriter(GStaticVars.AppDataPath + "\\Discovery.log");
				m_LogStreamWriter.AutoFlush = true;
				m_LogStreamWriter.WriteLine("Data Discovery, begin: {0}\n\n", DateTime.Now);
				m_ErrorLogStrmWriter = new IO.StreamWriter(GStaticVars.AppDataPath + "\\ErrorLog.log");
				m_ErrorLogStrmWriter.AutoFlush = true;
				m_ErrorLogStrmWriter.WriteLine("Error Log, begin: {0}\n\n", DateTime.Now);
				writer = new IO.StreamWriter(GStaticVars.AppDataPath + "\\DobGooseDiscovery.log");
				writer.AutoFlush = true;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery Start", ex.Message, AppLog.LogTypes.AppError);
			}
		}
		
		/// <summary>
		/// Closes the three writers and aborts the discovery thread when the object is collected.
		/// It does nothing unless the main log writer was opened, and the first exception skips the
		/// remaining steps.
		/// </summary>
		~DiscoveryHelper()
		{
			if (m_LogStreamWriter != null)
			{
				try
				{
					m_LogStreamWriter.Flush();
					m_LogStreamWriter.Close();
					m_LogStreamWriter.Dispose();
					m_ErrorLogStrmWriter.Flush();
					m_ErrorLogStrmWriter.Close();
					m_ErrorLogStrmWriter.Dispose();
					writer.Close();
					writer.Dispose();
					if (m_thDiscoveryThread != null)
					{
						m_thDiscoveryThread.Abort();
					}
					GC.SuppressFinalize(this);
				}
				catch (Exception ex)
				{
					LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
					m_GlobalVars._ApplicationLog.AddNewLog("Discovery Exit", ex.Message, AppLog.LogTypes.AppError);
				}

			}
		}

		#endregion

		/// <summary>
		/// Replaces the shared model reference; threads that are already running read the new one
		/// from then on.
		/// </summary>
		public void UpdateGlobal(GlobalVariables GlobalVars)
		{
			m_GlobalVars = GlobalVars;
		}

		/// <summary>
		/// Returns true as soon as the setup thread starts, not when setup succeeds. Failures
		/// inside initializeDobGoose are either logged or end it silently.
		/// </summary>
		public bool StartDiscovery()
		{
			try
			{
				thTempStartDob = new Threading.Thread( initializeDobGoose );
				thTempStartDob.Start();
				return true;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				return false;
			}
		}
		#region Dobgoose Subscription new code
		/// <summary>
		/// Callback shape the library calls for each received GOOSE message. The header values
		/// arrive as separate parameters, and the data values arrive as one multi-line string.
		/// </summary>
		[Runtime.InteropServices.UnmanagedFunctionPointer(Runtime.InteropServices.CallingConvention.Cdecl)]
		public delegate void delCallBackForGOOSEData(string GOID, bool GOID_pres, uint confRev, string dataSetRef, string gcRef, bool needsCommissioning, Int32 numDataEntries, uint stNum, uint sqNum, bool test, uint timeToLive, int vlan, int priority, string rem_mac, string loc_mac, string msgTimeStamp, string data_in_string, string appID);
		[Runtime.InteropServices.UnmanagedFunctionPointer(Runtime.InteropServices.CallingConvention.Cdecl)]
		public delegate void delCallBackForTimeallowedToLiveData(string appID, string dataSetRef, string gcRef, string rem_mac, Int32 minTime, Int32 maxTime, Int32 multiplier);

		/// <summary>
		/// The exports that take a callback are StdCall, while the callbacks themselves are Cdecl;
		/// both must match the native side.
		/// </summary>
		[Runtime.InteropServices.UnmanagedFunctionPointer(Runtime.InteropServices.CallingConvention.StdCall)]
		private delegate void delReadGOOSEDataCallBack(delCallBackForGOOSEData ReadGOOSECallBack);
		[Runtime.InteropServices.UnmanagedFunctionPointer(Runtime.InteropServices.CallingConvention.StdCall)]
		private delegate void delReadTimeAllowedToLiveCallBack(delCallBackForTimeallowedToLiveData ReadTimeAllowedToLiveCallBack);
		[Runtime.InteropServices.UnmanagedFunctionPointer(Runtime.InteropServices.CallingConvention.StdCall)]
		private delegate void delForStartGOOSESubscription(string networkCard, nint error_message, uint error_message_size);

		/// <summary>
		/// These fields keep the callback delegates referenced by this object, so the garbage
		/// collector does not reclaim them while the library still holds their function pointers.
		/// </summary>
		delCallBackForGOOSEData m_DelReadGOOSEData = null;
		delCallBackForTimeallowedToLiveData m_DelTimeAllowedtoLiveData = null;
		IntPtr PntrGetCallBacksForReadGOOSEData = IntPtr.Zero;
		IntPtr PntrGetCallBacksForTimeAllowedToLiveData = IntPtr.Zero;
		IntPtr PntrStartGOOSESubscription = IntPtr.Zero;
		delReadGOOSEDataCallBack _ReadGOOSEDataCallBack = null;
		delReadTimeAllowedToLiveCallBack _ReadTimeAllowedToLiveCallBack = null;
		delForStartGOOSESubscription _startGOOSESubscription = null;
		/// <summary>
		/// Registers readGOOSEData and timeAllowedToLive with the library, then starts the
		/// subscription on the selected card. It reuses m_PDSDll as loaded by GetNetworkIDs or
		/// initializeDobGoose. It returns false at the first export it cannot find, by which time
		/// any earlier callback is already registered.
		/// </summary>
		public bool StartDiscoveryEx()
		{
			try
			{
				m_DelReadGOOSEData = new delCallBackForGOOSEData(readGOOSEData);
				PntrGetCallBacksForReadGOOSEData = GetProcAddress(m_PDSDll, "initializeDobGoose");
				if (PntrGetCallBacksForReadGOOSEData == IntPtr.Zero)
					return false;
				_ReadGOOSEDataCallBack =
				  (delReadGOOSEDataCallBack)
				  Runtime.InteropServices.Marshal.
					GetDelegateForFunctionPointer(
					PntrGetCallBacksForReadGOOSEData, typeof(delReadGOOSEDataCallBack));

				_ReadGOOSEDataCallBack.Invoke(m_DelReadGOOSEData);

				m_DelTimeAllowedtoLiveData = new delCallBackForTimeallowedToLiveData(timeAllowedToLive);
				PntrGetCallBacksForTimeAllowedToLiveData = GetProcAddress(m_PDSDll, "initializeDobGooseEx");
				if (PntrGetCallBacksForTimeAllowedToLiveData == IntPtr.Zero)
					return false;

				_ReadTimeAllowedToLiveCallBack =
				 (delReadTimeAllowedToLiveCallBack)
					Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(PntrGetCallBacksForTimeAllowedToLiveData, typeof(delReadTimeAllowedToLiveCallBack));

				_ReadTimeAllowedToLiveCallBack.Invoke(m_DelTimeAllowedtoLiveData);

				// A 257-byte unmanaged buffer is allocated for the library's error text, and 256
				// is passed as its size.
				byte[] b = new byte[257];
				IntPtr ptrToData = Runtime.InteropServices.Marshal.AllocHGlobal(b.Length);
				Runtime.InteropServices.Marshal.Copy(ptrToData, b, 0, 257);

				PntrStartGOOSESubscription = GetProcAddress(m_PDSDll, "start_goose_sub");
				if (PntrStartGOOSESubscription == IntPtr.Zero)
					return false;

				_startGOOSESubscription =
				(delForStartGOOSESubscription)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(PntrStartGOOSESubscription, typeof(delForStartGOOSESubscription));

				string networkCard = GStaticVars.sCurrentNetworkCardID;
				// Same card ID check as in initializeDobGoose, but with fixed English text.
				if (networkCard.Length == 0 && networkCard.Length < 2)
				{
					Windows.Forms.MessageBox.Show("Could not continue scanning. Network card not found.", "Error", Windows.Forms.MessageBoxButtons.OK, Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
				networkCard = networkCard.Substring(networkCard.IndexOf(": ") + 2);

				_startGOOSESubscription.Invoke(networkCard, ptrToData, 256);
				return true;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				return false;
			}
		}
		void timeAllowedToLive(string appID, string dataSetRef, string gcRef, string rem_mac, int minTime, int maxTime, int multiplier)
		{
			DataSet DtSetTmp = null;
			DtSetTmp = m_GlobalVars.FindDataSetInCollection(gcRef, dataSetRef, appID, rem_mac.Replace(':', '-'));
		}
		/// <summary>
		/// Callback the library invokes for each GOOSE message. A dataset already recorded in
		/// m_GooseIEDList is updated in place. Otherwise, if new-dataset discovery is on or its key
		/// is in MACList, the dataset is built or reused from the configured collection, attached
		/// to an IED and LD, queued for the dispatch thread, and given this message's values.
		/// </summary>
		void readGOOSEData(string GOID, bool GOID_pres, uint confRev, string dataSetRef, string gcRef, bool needsCommissioning, Int32 numDataEntries, uint stNum, uint sqNum, bool test, uint timeToLive, int vlan, int priority, string rem_mac, string loc_mac, string msgTimeStamp, string data_in_string, string AppID)
		{
			IED NewIEDTmp = null;
			LogicalDevice NewLDTmp = null;

			string strNewStateChageNo = stNum.ToString();
			DataSet DtSetTmp = null;
			Int32 iAppIDLocal = 0;
			try
			{
				// The AppID is read as decimal first and as hex only if that throws, so "10" means
				// 10 while "1A" means 26.
				iAppIDLocal = Convert.ToInt32(AppID);
			}
			catch
			{
				iAppIDLocal = Convert.ToInt32(AppID, 16);
			}
			if (!m_GlobalVars.IsGooseDiscovering)
				return;
			// Colons in MAC addresses are turned into dashes everywhere, so 01:02:03:04:05:06 is
			// looked up and stored as 01-02-03-04-05-06.
			DtSetTmp = m_GlobalVars.FindDataSetInCollection(gcRef, dataSetRef, GOID, rem_mac.Replace(':', '-'));
			if (DtSetTmp != null)
			{
				// A dataset found in the collection but not yet keyed in m_GooseIEDList, such as
				// one loaded from configuration, is treated as new once so it gets attached and
				// announced.
				if (!(m_GlobalVars.m_GooseIEDList).Contains(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress))
				{
					DtSetTmp = null;
				}
			}
			if (DtSetTmp == null)
			{
				// The key is the control block reference, the dataset name after the last '$', and
				// the GOOSE ID. For example, gcRef "A/LLN0$GO$cb1", dataSetRef "A/LLN0$DS1" and
				// GOID "G1" give "A/LLN0$GO$cb1DS1G1".
				string strUniqueKey = gcRef + ((dataSetRef.Contains("$")) ? dataSetRef.Substring(dataSetRef.LastIndexOf('$') + 1) : dataSetRef) + GOID;
				// Equivalent to bDiscoverNewDataset being true or MACList having an entry for the
				// key.
				if (m_GlobalVars.bDiscoverNewDataset || (!m_GlobalVars.bDiscoverNewDataset && (m_GlobalVars.MACList).ContainsKey(strUniqueKey)))//add Dataset if it doesnt exist
				{
					string[] strIEDdetails = GlobalVariables.GetIEDName(gcRef);
					string strIEDName = "IED";
					string strLDName = "LD";
					strIEDName = strIEDdetails[0];
					// The LD actually used is chosen inside CreateIEDnLD, which may derive its
					// name from an existing IED.
					strLDName = "";

					bool datasetFountInList = false;
					// A MACList key marks a dataset configured ahead of time. Its entry in
					// _DatasetCollection is matched on control block, dataset name and application
					// ID.
					if (m_GlobalVars.MACList.Count > 0 && m_GlobalVars.MACList.ContainsKey(strUniqueKey))
					{
						foreach (DataSet drtemp in m_GlobalVars._DatasetCollection)
						{
							if ((drtemp.ControlBlockRef + drtemp.DataSetName + drtemp.ApplicationID).Equals(gcRef + ((dataSetRef.Contains("$")) ? dataSetRef.Substring(dataSetRef.LastIndexOf('$') + 1) : dataSetRef) + GOID))
							{
								
								// If MACList has exactly one entry and its first MAC still has the
								// AB-CD-EF prefix that CreateIEDnLD gives IEDs without a MAC, the
								// configured object itself is used. Otherwise a clone is made, so
								// the configured dataset keeps its own addresses.
								if (m_GlobalVars.MACList.Count == 1 && (m_GlobalVars.MACList[strUniqueKey])[0].Substring(0, 8) == "AB-CD-EF")
								{
									DtSetTmp = drtemp;
								}
								else
								{
									DtSetTmp = (DataSet)drtemp.Clone();
								}
								DtSetTmp.DestMACAddress = loc_mac.Replace(':', '-');
								DtSetTmp.SourceMACAddress = rem_mac.Replace(':', '-');
								datasetFountInList = true;
								break;
							}
						}
					}

					// An empty IED name from GetIEDName drops the message, and nothing is created.
					if (strIEDName != "")
					{
						if (!datasetFountInList)
						{
							DtSetTmp = new DataSet((dataSetRef.Contains("$")) ? dataSetRef.Substring(dataSetRef.LastIndexOf('$') + 1) : dataSetRef, gcRef, GOID, 0, 0, vlan.ToString(), priority.ToString(), loc_mac.Replace(':', '-'), iAppIDLocal.ToString(), strIEDName, strLDName, dataSetRef, true, confRev.ToString(), "1200", "1", "2", rem_mac.Replace(':', '-'), (Int32)timeToLive);

							DtSetTmp.IsDiscovered = true;
							DtSetTmp.HasControlBlock = true;
							DtSetTmp.SeqNo = (Int32)sqNum;
							DtSetTmp.TestMode = test;
							DtSetTmp.SimulateBit = test;
							DtSetTmp.ConfigRev = confRev.ToString();
							DtSetTmp.NeedCommissioning = needsCommissioning;
							// The UTC time is formatted to milliseconds and parsed back, which
							// drops sub-millisecond ticks: 12:00:00.1234567 becomes 12:00:00.123.
							DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
							DtSetTmp.MsgTimeStamp = msgTimeStamp;
							DtSetTmp.StateChangeNo = stNum.ToString();
							DtSetTmp.TimeAllowedtoLeave = (Int32)timeToLive;
							// Structure and values below are both built from lines split on
							// "\r\n" or "\n", so the two always see the same lines.
							AddDataItemsEx(data_in_string.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None), DtSetTmp);
						}
						// CreateIEDnLD fills NewIEDTmp and NewLDTmp, which are both null
						// beforehand; it must run before the LD is used below.
						CreateIEDnLD(ref NewIEDTmp, strIEDName, rem_mac.Replace(':', '-'), ref NewLDTmp, strLDName, true);
						// The index is the LD's dataset count before the add, so the first dataset
						// gets 0.
						DtSetTmp.DataSetIndex = NewLDTmp.Datasets.Count;
						NewLDTmp.Datasets.Add(DtSetTmp);
						if (!m_GlobalVars._DatasetCollection.Contains(DtSetTmp))
						{
							m_GlobalVars._DatasetCollection.Add(DtSetTmp);
						}
						NewLDTmp.HasGooseDataset = true;
						NewLDTmp.NoOfDataSets += 1;
						// The seen-key is recorded only inside this block, so with no
						// OnNewDatasetDiscovered handler, every message for this dataset comes
						// through the new-dataset path again.
						if (OnNewDatasetDiscovered != null)
						{
							lock (_newlyAddedDatasetCollection)
							{
								_newlyAddedDatasetCollection.Enqueue(DtSetTmp);
							}
							if (!(m_GlobalVars.m_GooseIEDList).Contains(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress))
							{
								m_GlobalVars.m_GooseIEDList.Add(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress);
							}
							if (m_IsLogEnabled && DtSetTmp != null)
							{
								// The anonymous delegate captures DtSetTmp, so the logging thread
								// works on this dataset even if another message arrives in the
								// meantime.
								thLogMessage = delegate() { LogDatasets(DtSetTmp); };
								new Threading.Thread(thLogMessage).Start();
							}
						}

						// The first message's own values are applied at once. Any failure here is
						// ignored, so the new dataset stays registered.
						try
						{
							string[] ss = data_in_string.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
							UpdateDataItemValuesEx(ss, DtSetTmp, strNewStateChageNo, msgTimeStamp, DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"), (Int32)sqNum, test);
						}
						catch { }
					}

				}

			}
			else
			{ //update the dataset
				// Updates the header counters and times, then the values. Unlike the new-dataset
				// path, it leaves TestMode, NeedCommissioning and ConfigRev unchanged.
				strNewStateChageNo = stNum.ToString();
				DtSetTmp.SeqNo = (Int32)sqNum;
				DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
				DtSetTmp.MsgTimeStamp = msgTimeStamp;
				DtSetTmp.StateChangeNo = stNum.ToString();
				DtSetTmp.SimulateBit = test;
				DtSetTmp.TimeAllowedtoLeave = (Int32)timeToLive;
				string[] ss = data_in_string.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
				UpdateDataItemValuesEx(ss, DtSetTmp, strNewStateChageNo, msgTimeStamp, DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"), (Int32)sqNum, test);
				if (m_IsLogEnabled && DtSetTmp != null)
				{
					thLogMessage = delegate() { LogDatasets(DtSetTmp); };
					new Threading.Thread(thLogMessage).Start();
				}

			}
		}
		/// <summary>
		/// Writes one callback message's values into the dataset's data attributes in order. Lines
		/// holding structure markers are trimmed and split on '|' so that every entry is a
		/// "type,value" pair, and the i-th non-empty pair goes to FindDA(i). Exceptions outside the
		/// event calls are swallowed, so a malformed entry ends the update without any log entry.
		/// </summary>
		private void UpdateDataItemValuesEx(string[] aSplit, DataSet dataset, string strStateChageNo, string timeStamp, string arrivalTime, Int32 seqNo, bool testBit)
		{
			try
			{
				int i = 0;
				string value = "";
				DA ModifiedDA = null;
				DateTime TimeStampTemp = DateTime.Now;

				// split data to make dataitem :before update
				List<string> lstNewUnPackedMsg = new List<string>();
				foreach (string s in aSplit)
				{
					string NewMsgLine = s;
					bool bSplit = false;
					// The first 16 characters of a start-marker line and the last 14 of an
					// end-marker line are cut off before splitting. Lines without markers are kept
					// whole, and their pipes are removed later at the comma split.
					if (NewMsgLine.Contains("RT_STR_START"))
					{
						NewMsgLine = NewMsgLine.Substring(16, NewMsgLine.Length - 16);
						bSplit = true;
					}
					if (NewMsgLine.Contains("RT_STR_END"))
					{
						NewMsgLine = NewMsgLine.Substring(0, NewMsgLine.Length - 14);
						bSplit = true;
					}
					if (bSplit)
					{
						foreach (string s2 in NewMsgLine.Split('|'))
						{
							lstNewUnPackedMsg.Add(s2);
						}
					}
					else
					{
						lstNewUnPackedMsg.Add(NewMsgLine);
					}
				}
				string[] NewSplit = lstNewUnPackedMsg.ToArray();
				for (Int32 iCount = 0; iCount < NewSplit.Length; iCount++)
				{
					// FindDA is called with i, not iCount, so empty entries do not shift the
					// match. Once FindDA returns null, i stops growing and every later entry
					// misses too.
					ModifiedDA = dataset.FindDA(i);
					if (ModifiedDA != null)
					{
						if (NewSplit[iCount] != "")
						{
							i += 1;
							// Pipes are dropped and the entry is split on ','. Index 0 is the type
							// token and index 1 the value, so an entry without a comma throws.
							string[] strNewSplitTemp = (NewSplit[iCount].Replace("|", "")).Split(',');
							DA.DataTypes NewDAType = m_GlobalVars.GetDataType(strNewSplitTemp[0], strNewSplitTemp[1], "", "");
							// When the stored type differs, Bitstring and Quality are accepted for
							// each other. A stored CodedEnum takes the value only when the type
							// token is BSt; otherwise the item is skipped with i already advanced,
							// so later items stay aligned.
							if (ModifiedDA.DataType != NewDAType)
							{
								if (ModifiedDA.DataType == DA.DataTypes.Bitstring && NewDAType == DA.DataTypes.Quality)
								{
									if (string.IsNullOrEmpty(ModifiedDA.DefaultValue))
									{
										ModifiedDA.DefaultValue = strNewSplitTemp[1].ToLower();
									}
									// The lowered text written to LiveValue here is replaced by
									// the general assignment below. The DefaultValue set here is
									// kept, because it is no longer empty.
									ModifiedDA.LiveValue = strNewSplitTemp[1].ToLower();
								}
								else if (NewDAType == DA.DataTypes.Bitstring && ModifiedDA.DataType == DA.DataTypes.Quality)
								{
									if (string.IsNullOrEmpty(ModifiedDA.DefaultValue))
									{
										ModifiedDA.DefaultValue = strNewSplitTemp[1].ToLower();
									}
									ModifiedDA.LiveValue = strNewSplitTemp[1].ToLower();
								}
								else if (ModifiedDA.DataType == DA.DataTypes.CodedEnum && strNewSplitTemp[0] != "BSt")
								{
									continue;
								}

							}
							// Booleans become "1" or "0" whatever their case; other values keep
							// their case. For example, "TRUE" gives "1" and "0101" stays as it is.
							value = strNewSplitTemp[1].ToLower() == "true" ? "1" : (strNewSplitTemp[1].ToLower() == "false" ? "0" : strNewSplitTemp[1]);
							// DefaultValue records the first value ever seen and is not
							// overwritten once set.
							if (string.IsNullOrEmpty(ModifiedDA.DefaultValue))
							{
								ModifiedDA.DefaultValue = value;
							}
							ModifiedDA.LiveValue = value;
							ModifiedDA.TimeStamp = TimeStampTemp;
							ModifiedDA.ArrivalTime = System.DateTime.Now;

							try
							{
								// Trend and widget listeners are told first, then the live data
								// item is updated. A failure in either is swallowed, so the next
								// item is still processed.
								if (checkForDAItem(ModifiedDA))
								{
									if (m_GlobalVars._includeIntegrityItems)
									{
										if (TrendnWidgetItemValueUpdated != null)
											TrendnWidgetItemValueUpdated(ModifiedDA);
									}
									else
									{
										if (TrendnWidgetItemValueUpdated != null)
											TrendnWidgetItemValueUpdated(ModifiedDA);
									}
								}
								if (checkForLiveDataDAItem(ModifiedDA))
								{
									// The raw value text, not the 1/0 form, is passed as the live
									// value.
									UpdateLiveDataValueEx(ModifiedDA, strNewSplitTemp[1], NewSplit, Convert.ToInt32(strStateChageNo), timeStamp, arrivalTime, seqNo, testBit);
								}
							}
							catch { }
						}
					}
				}			
			}
			catch 
			{
			}
		}
		/// <summary>
		/// Rebuilds the dataset's DO/DA tree from the callback's data lines, each split on '|'. A
		/// start marker followed by a non-empty token opens a DO, nested under the current one if
		/// one is open. An end marker with a non-empty follower steps back to the parent. Any other
		/// token of the form "type,value" becomes a DA under the open DO, or on the dataset itself
		/// if none is open.
		/// </summary>
		private void AddDataItemsEx(string[] strSplit, DataSet dataset)
		{
			try
			{

				DO doNew = null;
				DA daNew = null;
				// The dataset's items are cleared once before the first line, so items
				// from every line of strSplit remain.
				dataset.ClearDataItems();
				int DADataItemIndex1 = 0;
				foreach (string sLine in strSplit)
				{
					// The DO state is reset for each line, so nesting never spans lines.
					doNew = null;
					daNew = null;
					const string DONAME = "DO";
					Int32 iCountDoOpen = 0;
					string[] sSplitTemp = sLine.Split('|');
					for (Int32 iCountOut = 0; iCountOut < sSplitTemp.Length; iCountOut++)
					{
						if (sSplitTemp[iCountOut] != "")
						{
							if (sSplitTemp[iCountOut].Contains("RT_STR_START"))
							{
								// The marker check reads the next token. A marker in the last
								// position indexes past the end; the catch logs this and keeps the
								// items built so far.
								if (sSplitTemp[iCountOut + 1] != "")
								{
									if (doNew == null || iCountDoOpen == 0)
									{
										// New top-level DOs are named from the dataset's DO count,
										// so with two DOs already present the next is "DO3".
										// Nested DOs are named from the current DO's inner DO
										// count.
										doNew = new DO(DONAME + (dataset.DOs.Count + 1));
										dataset.AddDO(doNew);
									}
									else
									{
										doNew = doNew.AddDO(DONAME + (doNew.InnerDO.Count + 1));
									}
									// DOs and DAs share one running index, so a DO followed by two
									// DAs gets 0, 1 and 2.
									doNew.DADOIndex = DADataItemIndex1;
									DADataItemIndex1++;
									iCountDoOpen++;
								}
							}
							else if (sSplitTemp[iCountOut].Contains("RT_STR_END"))
							{
								if (sSplitTemp[iCountOut + 1] != "")
								{
									// At top level the DO has no parent, so doNew stays where it
									// is, but the open count drops to zero and the next start
									// marker begins a new top-level DO.
									if (doNew.ParentDO != null)
									{
										doNew = doNew.ParentDO;
									}
									iCountDoOpen--;
								}
							}
							else if (sSplitTemp[iCountOut] != "\n")
							{
								if (doNew == null || iCountDoOpen == 0)
								{
									string[] strNew = sSplitTemp[iCountOut].Split(',');

									daNew = new DA(strNew[0], m_GlobalVars.GetDataType(strNew[0], strNew[1], "", ""), strNew[1], dataset);
									daNew.DADOIndex = DADataItemIndex1;
									dataset.AddDA(daNew);
									// NoOfDv counts every DA, whether it sits on the dataset or
									// inside a DO.
									dataset.NoOfDv += 1;
								}
								else
								{
									string[] strNew = sSplitTemp[iCountOut].Split(',');
									daNew = new DA(strNew[0], m_GlobalVars.GetDataType(strNew[0], strNew[1], "", ""), strNew[1], dataset);
									daNew.DADOIndex = DADataItemIndex1;
									doNew.AddDA(daNew);
									dataset.NoOfDv += 1;
								}
								DADataItemIndex1++;
							}
						}
					}
				}
	
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Add data items", e.Message, AppLog.LogTypes.AppError);
			}
		}
		#endregion
		/// <summary>
		/// Turns on per-dataset logging for messages processed from now on and signals the logging
		/// handle.
		/// </summary>
		public void StartLogging()
		{
			m_IsLogEnabled = true;
			Threading.Thread.Sleep(1);
			try
			{
				m_PauseLoggingThrdHandle.Set();
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Only clears the flag and flushes the writer; logging threads already started still
		/// finish their copies.
		/// </summary>
		public void StopLogging()
		{
			m_IsLogEnabled = false;
			if (m_LogStreamWriter != null)
			{
				m_LogStreamWriter.Flush();
			}
		}

		private bool RestartDiscovery()
		{
			try
			{
				if (m_bIsFake)
				{
					m_ixFake = -1;
				}
				for (int i = 0; i < 5; i++)
				{
					if (m_thDiscoveryThread.ThreadState == Threading.ThreadState.Aborted || m_thDiscoveryThread.ThreadState == Threading.ThreadState.Stopped)
					{
						return true;
					}
					Threading.Thread.Sleep(1000);
				}
				return false;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery Exit", ex.Message, AppLog.LogTypes.AppError);
				return false;
			}
		}

		/// <summary>
		/// Stops the worker threads and tells the library to stop monitoring. It then waits about
		/// two seconds while pumping the message loop, frees the library, and waits three more
		/// seconds. The parent form's cursor and scanning menu are changed for that span and
		/// restored afterwards, including when an exception escapes.
		/// </summary>
		public void StopDiscovery()
		{
			try
			{
				try
				{
					// DiscoveryLoop leaves its loop only on an exception, so it is aborted rather
					// than waited for.
					if (m_thDiscoveryThread != null && m_thDiscoveryThread.ThreadState != Threading.ThreadState.Stopped)
					{
						m_thDiscoveryThread.Abort();
					}

					if (thTempStartDob != null && thTempStartDob.ThreadState != Threading.ThreadState.Stopped)
					{
						thTempStartDob.Abort();
					}

					// Starts the dispatch thread if it was never started and the parent form still
					// flags discovery; it does not stop a thread that is already running.
					SetAddNewlyDiscoveredMessageThreadState();
				}
				catch (Exception ex)
				{
					LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				}

				if (m_PDSDll != IntPtr.Zero)
				{
					// If the DGStopMonitor export is missing, creating the delegate throws, and
					// the outer catch restores the cursor without freeing the library.
					IntPtr pDGStopMonitor = GetProcAddress(m_PDSDll, "DGStopMonitor");
					DelDGStopMonitor DGStopMonitor = (DelDGStopMonitor)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pDGStopMonitor, typeof(DelDGStopMonitor));
					DGStopMonitor();

					int i = 0;

					if (m_GlobalVars.m_ParentForm != null)
					{
						m_GlobalVars.m_ParentForm.Cursor = Windows.Forms.Cursors.WaitCursor;
						m_GlobalVars.m_ParentForm.EnableScanningMenu = false;
					}
					// Two hundred passes of 10 ms each, with DoEvents, give the library about 2 s
					// to stop while the UI stays responsive.
					while (i < 200)
					{
						Threading.Thread.Sleep(10);
						Windows.Forms.Application.DoEvents();

						i++;
					}

					try
					{
						if (m_PDSDll != System.IntPtr.Zero)
						{
							FreeLibrary(m_PDSDll);
							Threading.Thread.Sleep(3000);
						}
						// Zeroing the handle makes the next GetNetworkIDs or initializeDobGoose
						// call load the library again.
						m_PDSDll = System.IntPtr.Zero;
					}
					catch (Exception ex)
					{
						LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
					}
					if (m_GlobalVars.m_ParentForm != null)
					{
						m_GlobalVars.m_ParentForm.Cursor = Windows.Forms.Cursors.Default;
						m_GlobalVars.m_ParentForm.EnableScanningMenu = true;
					}
				}
            }
            catch (Exception excep)
            {
                LogUtils.Instance.WriteToLog(excep.Message + "\t" + excep.StackTrace);
                if (m_GlobalVars.m_ParentForm != null)
                {
                    m_GlobalVars.m_ParentForm.Cursor = Windows.Forms.Cursors.Default;
                    m_GlobalVars.m_ParentForm.EnableScanningMenu = true;
                }
            }
		}

		private void CleanDobGooseMem()
		{
			try
			{
				while (true)
				{
					m_CleanDobGooseMemHanlde.WaitOne();
					if (m_PDSDll != System.IntPtr.Zero)
					{
						IntPtr pDGCleanMemory = GetProcAddress(m_PDSDll, "DGCleanMemory");
						if (pDGCleanMemory != System.IntPtr.Zero)
						{
							DelDGCleanMemory DGCleanMemory = (DelDGCleanMemory)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pDGCleanMemory, typeof(DelDGCleanMemory));
							DGCleanMemory();
						}
					}
					Threading.Thread.Sleep(30 * 1000);
					Windows.Forms.Application.DoEvents();
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
			}
		}

		#endregion

		#region "Private functions"

		bool m_NewDatasetForLogging = false;
		DataSet m_DatasetToLog = null;
		void LogDatasets()
		{
			int iCount = 0;
			DataSet logDatset = null;
			try
			{
				while (true)
				{
					m_PauseLoggingThrdHandle.WaitOne();
					if (!m_NewDatasetForLogging)
					{
						Windows.Forms.Application.DoEvents();
						continue;
					}
					m_NewDatasetForLogging = false;
					if (m_DatasetToLog != null)
					{
						if (m_GlobalVars._GooseLoggedItems.IsBusy)
						{
							Threading.Thread.Sleep(5);
							Windows.Forms.Application.DoEvents();
							continue;
						}
						logDatset = CloneForLogging(m_DatasetToLog);
						m_GlobalVars._GooseLoggedItems.AddItem(logDatset);
						if (OnNewGooseItemLogged != null)
						{
							OnNewGooseItemLogged(logDatset);
						}
					}
					if (iCount++ >= 1000)
					{
						iCount = 0;
						Windows.Forms.Application.DoEvents();
						Threading.Thread.Sleep(3);
					}

				}
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery -Log dataset, create events", ex);
			}
		}
		string TemPackedMsg = "";
		Int32[] iTempStructLevel = new Int32[8];
		string sPackedMsg = string.Empty;
		/// <summary>
		/// Hand-off point between the message handlers, which enqueue new datasets, and the
		/// dispatch thread, which dequeues them; 10 is only the starting capacity.
		/// </summary>
		Queue<DataSet> _newlyAddedDatasetCollection = new Queue<DataSet>(10);
		/// <summary>
		/// Handles one pipe-split message from DiscoveryLoop. GOOSE messages are matched by control
		/// block, dataset, application ID and source MAC; GSSE messages by application ID alone. A
		/// known dataset gets its header and values updated, and an unknown one is built when
		/// logging or new-dataset discovery is on. Messages with RAW_COUNT fields or fewer are
		/// ignored, and any exception is logged and the message dropped.
		/// </summary>
		void AddNewDataset(string[] asSplit, bool bIsGsse)
		{
			IED NewIEDTmp = null;
			LogicalDevice NewLDTmp = null;

			string strNewStateChageNo = "0";
			DataSet DtSetTmp = null;
			try
			{
				// Field 14, and field 15 when field 14 is non-empty, are also read on the GOOSE
				// path, so a 14-field message that reaches them throws and is only logged.
				if (asSplit.Length > RAW_COUNT)
				{
					if (!bIsGsse)
					{
						string s = asSplit[RAW_DSR];
						if (asSplit[RAW_DSR].Contains("$"))
							if (asSplit[RAW_DSR].Length > asSplit[RAW_DSR].LastIndexOf("$"))
								s = asSplit[RAW_DSR].Substring(asSplit[RAW_DSR].LastIndexOf("$") + 1);

						// The RAW_PHASE field is used where readGOOSEData uses the remote MAC: as
						// the lookup MAC and in the same constructor slot. RAW_MAC fills the slot
						// that readGOOSEData fills with the local MAC.
						DtSetTmp = m_GlobalVars.FindDataSetInCollection(asSplit[RAW_GCR], asSplit[RAW_DSR], asSplit[RAW_APPID], asSplit[RAW_PHASE].Replace(':', '-'));
						if (DtSetTmp != null)
						{
							if (!(m_GlobalVars.m_GooseIEDList).Contains(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress))
							{
								DtSetTmp = null;
							}
						}
						if (DtSetTmp == null)
						{
							// With only logging on, a new dataset is built and logged but not
							// registered, because the registration below also needs
							// bDiscoverNewDataset.
							if ((m_IsLogEnabled) || m_GlobalVars.bDiscoverNewDataset )
							{
								string[] strIEDdetails = GlobalVariables.GetIEDName(asSplit[RAW_GCR]);
								string strIEDName = "IED";
								string strLDName = "LD";
								strIEDName = strIEDdetails[0];
								strLDName = "";
								if (strIEDName != "")
								{
									// The slot that readGOOSEData fills with the application ID
									// gets field 15 as at least two uppercase hex digits, so 10
									// gives "0A" and 4096 gives "1000"; it gets "0" when field 14
									// is empty. Field 14 also sets the time allowed to live.
									DtSetTmp = new DataSet((asSplit[RAW_DSR].Contains("$")) ? asSplit[RAW_DSR].Substring(asSplit[RAW_DSR].LastIndexOf('$') + 1) : asSplit[RAW_DSR],
										asSplit[RAW_GCR], asSplit[RAW_APPID], 0, 0, asSplit[RAW_COUNT], asSplit[RAW_APPIDN],
										asSplit[RAW_MAC].Replace(':', '-'), (asSplit[14] == "") ? "0" : string.Format("{0:X2}", int.Parse(asSplit[15])),
										strIEDName, strLDName, asSplit[RAW_DSR], true, asSplit[RAW_CONFIGREV], "1200", "1", "2",
										asSplit[RAW_PHASE].Replace(':', '-'), int.Parse(asSplit[14]));

									DtSetTmp.IsDiscovered = true;
									DtSetTmp.HasControlBlock = true;
									DtSetTmp.SeqNo = Convert.ToInt32(asSplit[RAW_SEQ].Length == 0 ? "0" : asSplit[RAW_SEQ]);
									// Only the text "true", in any case, counts as set; any other
									// text, including an empty field, gives false.
									DtSetTmp.TestMode = ((asSplit[RAW_TSTMD].ToLower() == "true") ? 1 : 0) == 1;
									DtSetTmp.ConfigRev = asSplit[RAW_CONFIGREV];
									DtSetTmp.NeedCommissioning = ((asSplit[RAW_NDFLG].ToLower() == "true") ? 1 : 0) == 1;
									DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
									DtSetTmp.MsgTimeStamp = asSplit[RAW_TIMES];
									DtSetTmp.StateChangeNo = asSplit[RAW_STATE];
									DtSetTmp.TimeAllowedtoLeave = int.Parse(asSplit[14]);
									// Builds the DO/DA tree from the value pairs. This must happen
									// before the dataset is queued, so the dispatch handler sees
									// its items.
									AddDataItems(asSplit, DtSetTmp);
									if (m_GlobalVars.bDiscoverNewDataset)
									{
										CreateIEDnLD(ref NewIEDTmp, strIEDName, asSplit[RAW_MAC].Replace(':', '-'), ref NewLDTmp, strLDName, true);
										DtSetTmp.DataSetIndex = NewLDTmp.Datasets.Count;
										NewLDTmp.Datasets.Add(DtSetTmp);
										if (!m_GlobalVars._DatasetCollection.Contains(DtSetTmp))
										{
											m_GlobalVars._DatasetCollection.Add(DtSetTmp);
										}
										NewLDTmp.HasGooseDataset = true;
										NewLDTmp.NoOfDataSets += 1;
										if (OnNewDatasetDiscovered != null)
										{
											lock (_newlyAddedDatasetCollection)
											{
												_newlyAddedDatasetCollection.Enqueue(DtSetTmp);
											}
											if (!(m_GlobalVars.m_GooseIEDList).Contains(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress))
											{
												m_GlobalVars.m_GooseIEDList.Add(DtSetTmp.ControlBlockRef + DtSetTmp.DataSetName + DtSetTmp.SourceMACAddress);
											}
										}
									}
								}
							}

						}
						else
						{ //update the dataset
							// The previous state number is kept, with "" read as "0", and passed
							// to UpdateDataItemValues after the new one has been stored.
							strNewStateChageNo = (DtSetTmp.StateChangeNo == "") ? "0" : DtSetTmp.StateChangeNo;
							// Fields 4 to 7 and 14 are read by number here; 4 to 7 are the same
							// positions as RAW_TIMES, RAW_STATE, RAW_SEQ and RAW_TSTMD.
							DtSetTmp.SeqNo = Convert.ToInt32(asSplit[6].Length == 0 ? "0" : asSplit[6]);
							DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
							DtSetTmp.MsgTimeStamp = asSplit[4];
							DtSetTmp.StateChangeNo = asSplit[5];
							DtSetTmp.TestMode = ((asSplit[7].ToLower() == "true") ? 1 : 0) == 1;
							DtSetTmp.TimeAllowedtoLeave = int.Parse(asSplit[14]);
							UpdateDataItemValues(asSplit, DtSetTmp, strNewStateChageNo);

						}
					}
					else
					{
						// GSSE datasets are found only by application ID and kept in the IED's
						// GSSEDatasets list, not in _DatasetCollection or m_GooseIEDList.
						DtSetTmp = m_GlobalVars.IEDColl.FindGSSEDataSet(asSplit[RAW_APPID]);
						if (DtSetTmp == null)
						{
							if (m_IsLogEnabled || m_GlobalVars.bDiscoverNewDataset )
							{
								// Every GSSE dataset gets the fixed name "(GSSE)", the application
								// ID as its IED name, and a time allowed to live of 2000.
								DtSetTmp = new DataSet("(GSSE)", "", asSplit[RAW_APPID], 0, 0, "0", "4", asSplit[RAW_MAC].Replace(':', '-'), asSplit[RAW_APPIDN] == "" ? "0" : string.Format("{0:X2}", Int32.Parse(asSplit[RAW_APPIDN])), asSplit[RAW_APPID], "", asSplit[3], true, asSplit[RAW_CONFIGREV], "1200", "1", "2", "", 2000);
								DtSetTmp.ISGoose = false;
								DtSetTmp.SeqNo = Convert.ToInt32(asSplit[6].Length == 0 ? "0" : asSplit[6]);
								DtSetTmp.TestMode = ((asSplit[7].ToLower() == "true") ? 1 : 0) == 1;
								DtSetTmp.ConfigRev = asSplit[RAW_CONFIGREV];
								DtSetTmp.NeedCommissioning = ((asSplit[RAW_NDFLG].ToLower() == "true") ? 1 : 0) == 1;
								DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
								DtSetTmp.MsgTimeStamp = asSplit[4];
								DtSetTmp.StateChangeNo = asSplit[5];
								// Each character of each value field becomes one DA, so the item
								// count depends on the field lengths.
								CreateGSSEDataItems(ref DtSetTmp, asSplit);
								if (m_GlobalVars.bDiscoverNewDataset)
								{
									// CreateLD is false here, so NewLDTmp stays null and only the
									// IED is looked up or created.
									CreateIEDnLD(ref NewIEDTmp, asSplit[RAW_APPID], asSplit[RAW_MAC].Replace(':', '-'), ref NewLDTmp, "", false);
									// The index is the IED's GSSE dataset count before the add, so
									// the first one gets 0.
									DtSetTmp.DataSetIndex = NewIEDTmp.GSSEDatasets.Count;
									NewIEDTmp.GSSEDatasets.Add(DtSetTmp);
									if (OnNewDatasetDiscovered != null)
									{
										// New GSSE datasets are queued under the queue's lock,
										// even while the dispatch thread is taking an item.
										lock (_newlyAddedDatasetCollection)
										{
											_newlyAddedDatasetCollection.Enqueue(DtSetTmp);
										}
									}
								}
							}
						}
						else if (DtSetTmp != null)
						{
							// The old state number is kept for UpdateDataItemValues, which raises
							// trend and widget events for GSSE only when the new number is
							// greater.
							strNewStateChageNo = DtSetTmp.StateChangeNo;
							DtSetTmp.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
							DtSetTmp.MsgTimeStamp = asSplit[4];
							DtSetTmp.StateChangeNo = asSplit[5];
							UpdateDataItemValues(asSplit, DtSetTmp, strNewStateChageNo);
						}
					}
					// Both protocols end here: with logging on, each processed dataset is handed
					// to a new thread that deep-copies it into the logged items.
					if (m_IsLogEnabled && DtSetTmp != null)
					{
						thLogMessage = delegate() { LogDatasets(DtSetTmp); };
						new Threading.Thread(thLogMessage).Start();
					}

				}
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Add new dataset", ex.Message, AppLog.LogTypes.AppError);
			}
		}

		/// <summary>
		/// Builds one DA per character of each value field, starting at field RAW_COUNT + 4 and
		/// stepping by two. A type token of exactly "DNA" gives DNA items and anything else gives
		/// Ust items. Items are named by their 1-based position, so value fields "oc" then "t-o"
		/// give DAs "1" to "5".
		/// </summary>
		private void CreateGSSEDataItems(ref DataSet NewDataset, string[] asSplit)
		{
			try
			{
				// Messages with RAW_COUNT + 1 fields or fewer yield no items.
				if (asSplit.Length <= RAW_COUNT + 1)
					return;
				DA daNew = null;
				int iDAIndex = 0;
				for (int ix = RAW_COUNT + 4; ix < asSplit.Length - 1; ix += 2)
				{
					for (int iSubVal = 0; iSubVal < asSplit[ix + 1].Length; iSubVal++)
					{
						string value = EncodeBitPairVal(asSplit[ix + 1].Substring(iSubVal, 1));
						DA.DataTypes dLocal;
						string strType = "";
						switch (asSplit[ix])
						{
							case "DNA":
								dLocal = DA.DataTypes.DNA;
								strType = "DNA";
								break;
							default:
								dLocal = DA.DataTypes.Ust;
								strType = "Ust";
								break;
						}
						daNew = new DA((iDAIndex + 1).ToString(), dLocal, strType, "00", NewDataset);
						daNew.DADOIndex = iDAIndex;
						iDAIndex++;
						NewDataset.AddDA(daNew);
					}
					Windows.Forms.Application.DoEvents();
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - add new gsse data item", e.Message, AppLog.LogTypes.AppError);
			}
		}
		/// <summary>
		/// Finds or creates the IED for a name and MAC, and, when CreateLD is true, also the named
		/// LD inside it. An IED that matches on both name and MAC is reused. Otherwise, an IED
		/// whose name plus one of its LD names equals the incoming name, and whose MAC is still the
		/// AB-CD-EF placeholder, is taken over and given the real MAC.
		/// </summary>
		private void CreateIEDnLD(ref IED iedTemp, string IEDName, string MACAddress, ref LogicalDevice LDTemp, string LDName, bool CreateLD)
		{
			try
			{
				bool IedFound = false;
				foreach (IED ied in m_GlobalVars.IEDColl)
				{
					// IEDs without a MAC are stamped with the placeholder first, so the takeover
					// check below can recognize them by the AB-CD-EF prefix.
					if (string.IsNullOrEmpty(ied.MACAddress))
					{
						ied.MACAddress = "AB-CD-EF-00-00-00";
					}
					if (ied.Name == IEDName && ied.MACAddress == MACAddress)
					{
						iedTemp = ied;
						IedFound = true;
						break;
					}
				}

				// Relies on the caller passing null; a non-null iedTemp skips both creating a new
				// IED and the takeover.
				if (iedTemp == null)//not found
				{
					iedTemp = new IED(IEDName, MACAddress, "");
					iedTemp.HasConfiguration = false;
					foreach (IED ied in m_GlobalVars.IEDColl)//compare name with what is present
					{
						string strTmpLDName = LDName;
						try
						{
							// The incoming name minus the existing IED's name is the candidate LD.
							// For example, an existing "Relay1" with an LD named "Prot" and an
							// incoming "Relay1Prot" give "Prot", which passes the check below.
							if (IEDName.Contains(ied.Name))
							{
								if (IEDName.Length >= ied.Name.Length)
								{
									strTmpLDName = IEDName.Substring(ied.Name.Length, IEDName.Length - ied.Name.Length);
								}
							}
						}
						catch
						{ }
						if (!string.IsNullOrEmpty(strTmpLDName) && ied.GetLdByLDName(strTmpLDName) != null && ied.Name + strTmpLDName == IEDName)
						{
							if (ied.MACAddress.Substring(0, 8) == "AB-CD-EF")
							{
								ied.MACAddress = MACAddress;
								iedTemp = ied;
								// When the caller gave no LD name, the derived one is used for the
								// LD lookup below.
								if (string.IsNullOrEmpty(LDName) )
								{
									LDName = strTmpLDName;
								}
								IedFound = true;
								break;
							}

						}
					}
				}
				// IedFound is set by the name and MAC match or by the takeover above, so only a
				// new IED is added to the collection and raises the event.
				if (!(IedFound))
				{
					m_GlobalVars.IEDColl.AddIED(iedTemp); //new ied
					if (OnNewIEDDiscovered != null)
					{
						OnNewIEDDiscovered(iedTemp);
					}
				}
				if (CreateLD)
				{
					// When the IED has no LD by that name, one is created, added and announced.
					LDTemp = iedTemp[LDName];
					if (LDTemp == null)
					{
						LDTemp = new LogicalDevice(IEDName, LDName, 0, 0, 0, 0, 0, IEDName, m_GlobalVars.IEDColl.Count - 1, iedTemp.Count, false);
						iedTemp.Add(LDTemp);

						if (OnNewLDeviceDiscovered != null)
						{
							OnNewLDeviceDiscovered(LDTemp, IEDName);
						}
					}
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Create IED. LD name from Dataset CB", e.Message, AppLog.LogTypes.AppError);
			}
		}
		#region Live Data and Widgets update, Trends update
		/// <summary>
		/// Applies one pipe-split message's values to an existing dataset. For "GOS" or "GOOS"
		/// messages, each value pair from field RAW_COUNT + 4 goes to the next DA, with structure
		/// markers skipped. For any other first token, each character of each value field is
		/// decoded with EncodeBitPairVal into its own DA.
		/// </summary>
		private void UpdateDataItemValues(string[] asSplit, DataSet dataset, string strStateChageNo)
		{
			try
			{
				int i = 0;
				string value = "";
				DA ModifiedDA = null;
				DateTime TimeStampTemp = DateTime.Now;
				if (asSplit[0] == "GOS" || asSplit[0] == "GOOS")
				{
					if (asSplit.Length > 5)
					{
						try
						{
							// The message time is the text before " 0e", parsed and converted to
							// local time, so "2011/03/10 13:03:29.000 0e" uses "2011/03/10
							// 13:03:29.000". If parsing fails, the current time is used.
							string[] strStTmp = { " 0e" };
							string[] strTimeSplit = asSplit[4].Split(strStTmp, StringSplitOptions.None);
							TimeStampTemp = DateTime.Parse(strTimeSplit[0]).ToLocalTime();
						}
						catch (Exception ex)
						{
							LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
						}

					}
					for (int ix = RAW_COUNT + 4; ix < asSplit.Length - 1; ix += 2)
					{
						ModifiedDA = dataset.FindDA(i);
						if (ModifiedDA != null)
						{
							// Empty type tokens and SuS/SuE markers do not advance i, keeping i in
							// step with the order in which AddDataItems created the DAs.
							if (asSplit[ix] != "" && asSplit[ix] != "SuS" && asSplit[ix] != "SuE" )
							{
								i += 1;
								DA.DataTypes ModifiedDAType = m_GlobalVars.GetDataType(asSplit[ix], asSplit[ix + 1], "", "");
								if (ModifiedDA.DataType != ModifiedDAType)
								{
									if (ModifiedDA.DataType == DA.DataTypes.Bitstring && ModifiedDAType == DA.DataTypes.Quality)
									{
										if (string.IsNullOrEmpty(ModifiedDA.DefaultValue))
										{
											ModifiedDA.DefaultValue = asSplit[ix + 1].ToLower();
										}
										ModifiedDA.LiveValue = asSplit[ix + 1].ToLower();
									}
									else if (ModifiedDAType == DA.DataTypes.Bitstring && ModifiedDA.DataType == DA.DataTypes.Quality)
									{
										if (string.IsNullOrEmpty(ModifiedDA.DefaultValue))
										{
											ModifiedDA.DefaultValue = asSplit[ix + 1].ToLower();
										}
										ModifiedDA.LiveValue = asSplit[ix + 1].ToLower();
									}
									else if (ModifiedDA.DataType == DA.DataTypes.CodedEnum && asSplit[ix] != "BSt")
									{
										// i has already been advanced, so skipping this pair keeps
										// the later pairs aligned.
										continue;
									}

								}
								value = asSplit[ix + 1].ToLower() == "true" ? "1" : (asSplit[ix + 1].ToLower() == "false" ? "0" : asSplit[ix + 1]);
								if (string.IsNullOrEmpty(ModifiedDA.DefaultValue))
								{
									ModifiedDA.DefaultValue = value;
								}
								ModifiedDA.LiveValue = value;
								ModifiedDA.TimeStamp = TimeStampTemp;
								ModifiedDA.ArrivalTime = System.DateTime.Now;

								try
								{
									if (checkForDAItem(ModifiedDA))
									{
										if (m_GlobalVars._includeIntegrityItems)
										{
											if (TrendnWidgetItemValueUpdated != null)
												TrendnWidgetItemValueUpdated(ModifiedDA);
										}
										else
										{
											if (TrendnWidgetItemValueUpdated != null)
												TrendnWidgetItemValueUpdated(ModifiedDA);
										}
									}
									if (checkForLiveDataDAItem(ModifiedDA))
									{
										// Passes the raw value text and takes the message's time,
										// state and sequence from fields 4, 5 and 6.
										UpdateLiveDataValue(ModifiedDA, asSplit[ix + 1], asSplit);
									}
								}
								catch { }
							}
						}
					}
				}
				else //GOOSE
				{
					string ModValue = "";
					// GSSE values are read from field RAW_COUNT + 4 here, as
					// CreateGSSEDataItems reads from RAW_COUNT + 4.
					for (int ix = RAW_COUNT + 4; ix < asSplit.Length - 1; ix += 2)
					{
						for (int iSubVal = 0; iSubVal < asSplit[ix + 1].Length; iSubVal++)
						{
							// i advances for every character even when no DA is found, matching
							// the one-DA-per-character layout built by CreateGSSEDataItems.
							ModifiedDA = dataset.FindDA(i);
							i++;
							if (ModifiedDA != null)
							{
								ModValue = EncodeBitPairVal(asSplit[ix + 1].Substring(iSubVal, 1));
								// GSSE values overwrite DefaultValue on every message, unlike the
								// GOOSE path, where DefaultValue keeps its first value.
								ModifiedDA.DefaultValue = ModValue;
								if (ModifiedDA.HasTrendConfigured || ModifiedDA.HasWidgetConfigured || ModifiedDA.HasComtradeConfigured)
								{
									// Compares the new state number, already stored on the
									// dataset, with the previous one: 4 then 5 raises the event,
									// while 5 then 5 does not. Non-numeric text throws and ends
									// the whole update through the outer catch.
									if (Convert.ToInt32(dataset.StateChangeNo) > Convert.ToInt32(strStateChageNo))
									{
										if (TrendnWidgetItemValueUpdated != null)
											TrendnWidgetItemValueUpdated(ModifiedDA);
									}
								}

								UpdateLiveDataValue(ModifiedDA, ModValue, asSplit);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Update data item values", e.Message, AppLog.LogTypes.AppError);
			}
		}

		/// <summary>
		/// Returns true when some UIDisplayConfiguration entry with the same control block, dataset
		/// and application ID has a trend, widget or COMTRADE flag. The match is per dataset, so
		/// every DA of a configured dataset passes, and the list is scanned again for each DA.
		/// </summary>
		private bool checkForDAItem(DA _DA)
		{
			bool bLiveDaWithTrendWidgetConfigFound = false;
			foreach (DA dItem in m_GlobalVars.UIDisplayConfiguration)
			{
				if (_DA.ControlBlockRef == dItem.ControlBlockRef && _DA.DatasetRef == dItem.DatasetRef && _DA.ApplicationID == dItem.ApplicationID)
				{
					if (dItem.HasTrendConfigured || dItem.HasWidgetConfigured || dItem.HasComtradeConfigured)
					{
						bLiveDaWithTrendWidgetConfigFound = true;
						break;
					}
				}
			}
			return bLiveDaWithTrendWidgetConfigFound;
		}

		/// <summary>
		/// Same dataset-level match without the flag test. It gates the live data update, which
		/// still needs its own LiveDataItem from FindByDA.
		/// </summary>
		private bool checkForLiveDataDAItem(DA _DA)
		{
			bool bLiveDaconfigFound = false;
			foreach (DA dItem in m_GlobalVars.UIDisplayConfiguration)
			{
				if (_DA.ControlBlockRef == dItem.ControlBlockRef && _DA.DatasetRef == dItem.DatasetRef && _DA.ApplicationID == dItem.ApplicationID)
				{
					bLiveDaconfigFound = true;
					break;
				}
			}
			return bLiveDaconfigFound;
		}

		/// <summary>
		/// Writes a value and the message's time, state and sequence into the DA's LiveDataItem and
		/// raises LiveDataUpdated. It returns true only when an item exists, and false when none
		/// exists or an exception is logged.
		/// </summary>
		private bool UpdateLiveDataValue(DA da, string Value, string[] asSplit)
		{
			try
			{
				LiveDataItem Ldi = m_GlobalVars.m_LiveDataItems.FindByDA(da);
				if (Ldi != null)
				{
					// The comparison runs before the assignment, so TimeofLastChange moves only
					// when the value text changes.
					if (Ldi.LiveDataValue != Value)
					{
						Ldi.TimeofLastChange = asSplit[4];
					}
					Ldi.LiveDataValue = Value;
					Ldi.TimeStamp = asSplit[4];
					Ldi.TimeLastRecieved = DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff");

					// Empty state or sequence fields read as 0; non-numeric text throws and is
					// logged.
					Ldi.StateNo = asSplit[5] == "" ? 0 : int.Parse(asSplit[5]);
					Ldi.SequenceNo = asSplit[6] == "" ? 0 : int.Parse(asSplit[6]);
					if (LiveDataUpdated != null)
					{
						LiveDataUpdated(Ldi.ItemIndex);
					}
					return true;
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - update Data item values", e.Message, AppLog.LogTypes.AppError);
				return false;
			}
			return false;
		}

		/// <summary>
		/// Callback-path version of UpdateLiveDataValue: it takes the numbers and times already
		/// parsed, plus the simulation bit.
		/// </summary>
		private bool UpdateLiveDataValueEx(DA da, string Value, string[] asSplit, Int32 stateNo, string timeStamp, string arrivalTime, Int32 seqNo, bool simBit)
		{
			try
			{
				LiveDataItem Ldi = m_GlobalVars.m_LiveDataItems.FindByDA(da);
				if (Ldi != null)
				{
					if (Ldi.LiveDataValue != Value)
					{
						Ldi.TimeofLastChange = timeStamp;
					}
					Ldi.LiveDataValue = Value;
					Ldi.TimeStamp = timeStamp;
					Ldi.TimeLastRecieved = arrivalTime;
					Ldi.StateNo = stateNo;
					Ldi.SequenceNo = seqNo;
					Ldi.SimulateBit = simBit;
					if (LiveDataUpdated != null)
					{
						LiveDataUpdated(Ldi.ItemIndex);
					}
					return true;
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - update Data item values", e.Message, AppLog.LogTypes.AppError);
				return false;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Rebuilds the dataset's DO/DA tree from the value pairs of a pipe-split message, starting
		/// at field RAW_COUNT + 4. SuS with a non-empty value opens a DO, SuE with a non-empty
		/// value closes one, and other non-empty tokens become DAs typed by GetDataType from their
		/// type and value. Unlike in AddDataItemsEx, the open-DO state spans the whole message.
		/// </summary>
		private void AddDataItems(string[] asSplit, DataSet dataset)
		{
			try
			{
				DO doNew = null;
				DA daNew = null;
				const string DONAME = "DO";
				int dadoIndex = 0;
				// Messages with RAW_COUNT + 1 fields or fewer leave the existing items untouched,
				// since the clear happens inside this check.
				if (asSplit.Length > RAW_COUNT + 1)
				{
					dataset.ClearDataItems();
					int iCountDoOpen = 0;
					for (int ix = RAW_COUNT + 4; ix < asSplit.Length - 1; ix += 2)
					{
						if (asSplit[ix] != "")
						{
							if (asSplit[ix] == "SuS")
							{
								if (asSplit[ix + 1] != "")
								{
									if (doNew == null || iCountDoOpen == 0)
									{
										doNew = new DO(DONAME + (dataset.DOs.Count + 1));
										dataset.AddDO(doNew); //adding DO to list if not added
									}
									else
									{
										doNew = doNew.AddDO(DONAME + (doNew.InnerDO.Count + 1));
									}
									// DOs and DAs share dadoIndex. SuS|1|Int|1|SuE|1|SuS|1 gives
									// DO1 index 0, its Int DA index 1, and a new top-level DO2
									// index 2, because SuE at top level drops the open count to
									// zero.
									doNew.DADOIndex = dadoIndex++;
									iCountDoOpen++;
								}
							}
							else if (asSplit[ix] == "SuE")
							{
								if (asSplit[ix + 1] != "")
								{
									if (doNew.ParentDO != null)
									{
										doNew = doNew.ParentDO;
									}
									iCountDoOpen--;
								}
							}
							else if (doNew == null || iCountDoOpen == 0)
							{
								daNew = new DA(asSplit[ix], m_GlobalVars.GetDataType(asSplit[ix], asSplit[ix + 1], "", ""), asSplit[ix + 1], dataset);
								daNew.DADOIndex = dadoIndex++;
								dataset.AddDA(daNew);
								dataset.NoOfDv += 1;
							}
							else
							{
								daNew = new DA(asSplit[ix], m_GlobalVars.GetDataType(asSplit[ix], asSplit[ix + 1], "", ""), asSplit[ix + 1], dataset);
								daNew.DADOIndex = dadoIndex++;
								doNew.AddDA(daNew);
								dataset.NoOfDv += 1;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Add data items", e.Message, AppLog.LogTypes.AppError);
			}
		}

		/// <summary>
		/// Maps one character to a number with its two-bit form, ignoring case: "-" gives 0 (00),
		/// "o" 1 (01), "c" 2 (10) and "t" 3 (11). Any other character gives an empty string.
		/// </summary>
		private string EncodeBitPairVal(string val)
		{
			string newVal = "";
			switch (val.ToUpper())
			{
				case "-":
					newVal = "0 (00)";
					break;
				case "O":
					newVal = "1 (01)";
					break;
				case "C":
					newVal = "2 (10)";
					break;
				case "T":
					newVal = "3 (11)";
					break;
			}
			return newVal;
		}
		IO.StreamWriter writer = null;
		private void WriteToLogFile(bool ISNew, string[] asSplit)
		{
		}
		#endregion

		#region "Events"
		/// <summary>
		/// Raises OnDataSetItemValueChange; an exception from a handler is logged instead of
		/// reaching the caller.
		/// </summary>
		protected virtual void ValueChanged(DatasetItem e)
		{
			try
			{
				if (OnDataSetItemValueChange != null)
				{
					OnDataSetItemValueChange(e);
				}
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery - ValueChanged", ex.Message, AppLog.LogTypes.AppError);
			}
		}
		#endregion

		#region "Private Functions"
		/// <summary>
		/// Returns the FakeMsgs entries in order and null after the last one. With 14 entries,
		/// m_ixFake runs from 0 to 13, and Reset sets it back to -1 to start over.
		/// </summary>
		string GetFakeMessage()
		{
			if (m_ixFake >= FakeMsgs.Length - 1)
			{
				return null;
			}
			m_ixFake += 1;
			return FakeMsgs[m_ixFake];
		}

		private void ReportRawMessage(string sPackedMsg)
		{
			try
			{
				try
				{
					if (sPackedMsg.Contains("SubGooseData"))
					{
						m_LogStreamWriter.WriteLine(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + sPackedMsg);
					}
				}
				catch (Exception ex)
				{
					LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
					m_GlobalVars._ApplicationLog.AddNewLog("Discovery - Report messages", ex.Message, AppLog.LogTypes.AppError);
				}
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
			}
		}

		#endregion
		/// <summary>
		/// Sample messages in the pipe-split form that GetDatasetFromMessage accepts;
		/// GetFakeMessage returns them in order.
		/// </summary>
		private string[] FakeMsgs = {
			"GOS|SEL_421_1|SEL_421_1CFG/LLN0$GO$GoMsgWithTime|SEL_421_1CFG/LLN0$DsetWithTime|2007/08/07 15:41:03.039|2|1868|false|1|false||01:0c:cd:01:00:00|0|8|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Unk|Unk||Boo|false|BSt|0000000000000|Unk|Unk||||++END++",
			"GOOSE|Relay-8|||1984/01/01 00:00:00.123|87892|0||||0|01:a0:f4:00:11:05||2|DNA|otoo-oo-otootocoto-ocooccooCoooo|USt|ooooooooooooooCooooooooooooooooo|++END++",
			"GOOSE|Relay-1|||1984/01/01 00:00:00.000|87892|1||||0|01:a0:f4:00:11:05||2|DNA|ootco|++END++",

			"GOS|DTRIPOut_1|IEDNameLDInst/LLN0$GO$gcb01|IEDNameLDInst/LLN0$GOOSE1|1970/01/01 00:00:00.000|1|45341|false|1|false||01:0c:cd:01:00:02|3001|4|Boo|false|Boo|false|Boo|false|Boo|false|||++END++",

			"GOOSE|Relay-1|||1984/01/01 00:00:00.000|87892|4||||0|01:a0:f4:00:11:05||2|DNA|otocoocooto-ocotoootocotoCoooooo|USt|ooooooooooooooCooooooooooooooooo|++END++",
			"GOOSE|Relay-1|||1984/01/01 00:00:00.000|87892|5||||0|01:a0:f4:00:11:05||2|DNA|oooooooooooooooooooooooooCoooooo|USt|ooooooooooooooCooooooooooooooooo|++END++",
			"GOOSE|Relay-1|||1984/01/01 00:00:00.000|87892|6||||0|01:a0:f4:00:11:05||2|DNA|oooooooooooooooooooooooooCoooooo|USt|ooooooooooooooCooooooooooooooooo|++END++",

			"GOS|OC Trips|Rly2Prot2/LLN0$GO$gcb02|Rly2Prot2/LLN0$GOOSE2|1970/01/01 00:00:00.000|1|61708|false|12|false||01:a0:f4:41:71:8f|0|3|Boo|false|Boo|true|Boo|false|||++END++",
			"GOS|OC Pickup|Rly2Prot2/LLN0$GO$gcb01|Rly2Prot2/LLN0$GOOSE1|1970/01/01 00:00:00.000|1|61708|false|6|false||01:a0:f4:41:71:8f|0|2|Boo|false|Boo|false|||++END++",

			"GOS|FP1LD0/LLN0$GO$GC_A|FP1LD0/LLN0$GO$GC_A|FP1LD0/LLN0$GS_A|2006/11/16 07:15:07.100|7|220|false|1|false||01:0c:cd:01:00:02|3001|6|Boo|false|BSt|0000000000000|Boo|true|BSt|0000000000000|Boo|false|BSt|0000000000000|||++END++",
			"GOS|FP1LD0/LLN0$GO$GC2_A|FP1LD0/LLN0$GO$GC2_A|FP1LD0/LLN0$GS2_A|2006/11/16 07:15:07.124|3|220|false|1|false||01:0c:cd:01:00:02|3001|2|Boo|false|BSt|0000000000000|||++END++",
			"GOS|FP1LD0/LLN0$GO$GC1_A|FP1LD0/LLN0$GO$GC1_A|FP1LD0/LLN0$GS1_A|2006/11/16 07:15:07.134|3|220|false|1|false||01:0c:cd:01:00:02|3001|2|Boo|false|BSt|0000000000000|||++END++",

			"GOOSE|Relay-2|||1984/01/01 00:00:00.000|87892|3||||0|01:a0:f4:00:11:05||2|DNA|oooooooooooooooooooooooooCoooooo|USt|ooooooooooooooCooooooooooooooooo|++END++",

			"GOOSE|Relay-3|||1984/01/01 00:00:00.000|87892|3||||0|01:a0:f4:00:11:05||2|DNA|oooooooooooooooooooooooooCoooooo|USt|ooooooooooooooCooooooooooooooooo|++END++"
				};
		/// <summary>
		/// All four handles are created signaled, and this class only ever calls Set on them, so
		/// WaitOne on any of them returns at once.
		/// </summary>
		private Threading.ManualResetEvent
			m_PauseDiscoveryThrdHanlde = new Threading.ManualResetEvent(true),
			m_PauseAddDatasetThrdHanlde = new Threading.ManualResetEvent(true),
			 m_PauseLoggingThrdHandle = new Threading.ManualResetEvent(true),
			m_CleanDobGooseMemHanlde = new Threading.ManualResetEvent(true);
		/// <summary>
		/// Restarts the fake message sequence at the first entry.
		/// </summary>
		public void Reset()
		{
			m_ixFake = -1;
		}
		private string CreatetempDataset()
		{
			string[] sArry = {
				"HAILRTU1/LLN0$GO$GoosePub_1|HAILRTU1/LLN0$PTRCStatus|2011/03/10 13:03:29.000 0e|2|308|false|32|false||01:0c:cd:01:00:01|0|5|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|Boo|false|Boo|false|Boo|false|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|Boo|false|Boo|false|Boo|false|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|Int|0|Boo|false|Boo|false|Boo|false|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|||++END++",
				"HAILRTU1/LLN0$GO$GoosePub_2|HAILRTU1/LLN0$BreakerStatus|2011/03/10 13:03:29.000 0e|2|308|false|32|false||01:0c:cd:01:00:01|1|8|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|BSt|00|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|0|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|||++END++",
				"HAILRTU1/LLN0$GO$GoosePub_3|HAILRTU1/LLN0$GGIOInputs8|2011/03/10 13:03:29.000 0e|2|308|false|32|false||01:0c:cd:01:00:01|2|10|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|||++END++",
				"HAILRTU1/LLN0$GO$GoosePub_4|HAILRTU1/LLN0$GooseTesting|2011/03/10 13:03:29.000 0e|2|308|false|32|false||01:0c:cd:01:00:01|3|3|Boo|false|BSt|0000000000000|Int|0|||++END++",

				"HAILRTU1/LLN0$GO$GooseSub_1|HAILRTU1/LLN0$PrvtPTRCStatus|2011/03/10 13:03:29.000 0e|2|308|false|32|false||01:0c:cd:01:00:01|4|5|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|Boo|false|Boo|false|Boo|false|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|Boo|false|Boo|false|Boo|false|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|Int|0|Boo|false|Boo|false|Boo|false|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|||++END++",
				"HAILRTU1/LLN0$GO$GooseSub_2|HAILRTU1/LLN0$PrvtBreakerStatus|2011/03/10 13:03:29.000 0e|2|308|false|32|false||01:0c:cd:01:00:01|5|8|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|1|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|BSt|00|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Boo|false|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|SuS|1|Int|0|BSt|0000000000000|UTC|2011/03/10 13:02:40.000 0e|SuE|1|||++END++",
				"SEL_B2X1CFG/LLN0$GO$GooseIn1|SEL_B2X1CFG/LLN0$DSet13|1970/01/01 00:00:00.000 26|1|1568|false|1|false||01:0c:cd:01:00:02|102|64|" +
				"Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|" +
				"Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|" +
				"Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|" +
				"Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|Boo|false|BSt|0000000000000|" +
				"||++END++"};
			string s = sArry[iTempDatasetIndex];
			s = "GOS|Goose1AppID|" + iTempIEDIndex + s;
			if (iTempDatasetIndex++ >= 6)
			{
				iTempDatasetIndex = 0;
				if (iTempIEDIndex++ > (50))
				{
					iTempIEDIndex = 0;
				}
			}
			return s;
		}

		/// <summary>
		/// Polls DGGetMonitorStr with no pause between packets; each usable packet is parsed into
		/// datasets and then written to DobGooseDiscovery.log. If the export is missing, the thread
		/// ends at once; otherwise the loop ends only through an exception or an abort.
		/// </summary>
		private void DiscoveryLoop()
		{
			try
			{
				m_bIsFake = false;
				IntPtr pDGGetMonitorStr = GetProcAddress(m_PDSDll, "DGGetMonitorStr");
				if (pDGGetMonitorStr != IntPtr.Zero)
				{
					DelDGGetMonitorStr DGGetMonitorStr = (DelDGGetMonitorStr)Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pDGGetMonitorStr, typeof(DelDGGetMonitorStr));

					while (true)
					{
						string CompletePacket = DGGetMonitorStr();

						// Empty results have already slept 10 ms inside ReadOneMessage. Both empty
						// and overflow results also pump the message loop here.
						if (!ReadOneMessage(CompletePacket))
							Windows.Forms.Application.DoEvents();
						else
						{
							// Parsing comes before the raw write, so a packet reaches the log only
							// after AddNewDataset has handled it.
							GetDatasetFromMessage(CompletePacket);
							writer.WriteLine(CompletePacket);
							writer.Flush();
						}
					}
				}
			}
			catch (Exception exp)
			{
				LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
			}
		}

		private void DiscoveryLoopOrigin()
		{
			try
			{
				m_bIsFake = false;
				Int32 i = 0;
				while (true)
				{
					m_PauseDiscoveryThrdHanlde.WaitOne();

					i++;
					if (i > 100)
					{
						Windows.Forms.Application.DoEvents();
						Threading.Thread.Sleep(2);
						i = 0;
					}
				}
			}
			catch (Exception exp)
			{
				LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
			}
		}

		/// <summary>
		/// Only screens a packet. Null or empty returns false after a 10 ms sleep, the text
		/// "QueueOverflow" is logged and returns false, and anything else is accepted.
		/// </summary>
		bool ReadOneMessage(string sPackedMsg)
		{
			try
			{
				if (sPackedMsg == null || sPackedMsg.Length < 1)
				{
					Threading.Thread.Sleep(10);
					return false;
				}
				if (sPackedMsg == "QueueOverflow")
				{

					m_GlobalVars._ApplicationLog.AddNewLog("DobGoose Queue: Found an overflow condition", (Exception)null);

					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Read one message", ex);
				return false;
			}
		}
		/// <summary>
		/// Only a first field of exactly "GOS" takes the GOOSE path; every other first field,
		/// including "GOOSE", is treated as GSSE.
		/// </summary>
		private void GetDatasetFromMessage(string sDequeuVal)
		{
			try
			{
				if (sDequeuVal == null)
				{
					Threading.Thread.Sleep(2);
				}
				else
				{
					string[] asSplit = sDequeuVal.Split(new char[] { '|' });
					bool bIsGsse = asSplit[0] != "GOS";
					AddNewDataset(asSplit, bIsGsse);
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery Dataset from message-Get dataset from message", e);
			}
		}

		private void LogDatasets(string[] asSplit)
		{
			try
			{
				DataSet NewDataset = null;
				if (asSplit[0].Equals("GOS"))
				{
					NewDataset = new DataSet((asSplit[3].Contains("$")) ? asSplit[3].Substring(asSplit[3].LastIndexOf('$') + 1) : asSplit[3], asSplit[2], asSplit[1], 0, 0, asSplit[RAW_COUNT], asSplit[RAW_APPIDN],
						asSplit[RAW_MAC].Replace(':', '-'), (asSplit[14] == "") ? "0" : string.Format("{0:X2}", int.Parse(asSplit[15])),
						"", "", asSplit[3], true, asSplit[8], "1200", "1", "2",
						asSplit[RAW_PHASE].Replace(':', '-'), int.Parse(asSplit[14]));
					NewDataset.HasControlBlock = true;
					NewDataset.SeqNo = Convert.ToInt32(asSplit[RAW_SEQ].Length == 0 ? "0" : asSplit[RAW_SEQ]);
					NewDataset.TestMode = ((asSplit[7].ToLower() == "true") ? 1 : 0) == 1;
					NewDataset.ConfigRev = asSplit[8];
					NewDataset.NeedCommissioning = ((asSplit[9].ToLower() == "true") ? 1 : 0) == 1;
					NewDataset.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
					NewDataset.MsgTimeStamp = asSplit[4];
					AddDataItems(asSplit, NewDataset);
					m_GlobalVars._ApplicationLog.AddNewLog("VLAN", asSplit[RAW_COUNT] + " ," + asSplit[RAW_APPIDN], AppLog.LogTypes.Info);
				}
				else
				{
					NewDataset = new DataSet("(GSSE)", "", asSplit[1], 0, 0, asSplit[RAW_COUNT], asSplit[RAW_APPIDN],
						asSplit[RAW_MAC].Replace(':', '-'), (asSplit[14] == "") ? "0" : string.Format("{0:X2}", int.Parse(asSplit[14])),
						asSplit[1], "", asSplit[3], true, asSplit[8], "1200", "1", "2",
						"", 2000);
					NewDataset.ISGoose = false;
					NewDataset.SeqNo = Convert.ToInt32(asSplit[RAW_SEQ].Length == 0 ? "0" : asSplit[RAW_SEQ]);
					NewDataset.TestMode = ((asSplit[7].ToLower() == "true") ? 1 : 0) == 1;
					NewDataset.ConfigRev = asSplit[8];
					NewDataset.NeedCommissioning = ((asSplit[9].ToLower() == "true") ? 1 : 0) == 1;
					NewDataset.MsgArraivalTime = Convert.ToDateTime(DateTime.Now.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss.fff"));
					NewDataset.MsgTimeStamp = asSplit[4];
					CreateGSSEDataItems(ref NewDataset, asSplit);
				}
				if (!m_GlobalVars._GooseLoggedItems.IsBusy)
				{
					m_GlobalVars._GooseLoggedItems.AddItem(NewDataset);
					if (OnNewGooseItemLogged != null)
					{
						OnNewGooseItemLogged(NewDataset);
					}
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery -Log dataset", e.Message, AppLog.LogTypes.AppError);
			}
		}

		/// <summary>
		/// Adds a deep copy of the dataset to the logged items and raises OnNewGooseItemLogged.
		/// When the logged items report busy, the dataset is dropped, not retried.
		/// </summary>
		private void LogDatasets(DataSet NewDataset)
		{
			try
			{
				if (NewDataset != null)
				{
					if (m_GlobalVars._GooseLoggedItems.IsBusy)
						return;
					//create a deep clone and add to queue
					DataSet Logset = CloneForLogging(NewDataset);
					m_GlobalVars._GooseLoggedItems.AddItem(Logset);
					if (OnNewGooseItemLogged != null)
					{
						OnNewGooseItemLogged(Logset);
					}
				}
			}
			catch (Exception e)
			{
				LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
				m_GlobalVars._ApplicationLog.AddNewLog("Discovery -Log dataset, create events", e.Message, AppLog.LogTypes.AppError);
			}
		}
		/// <summary>
		/// Deep-copies through a BinaryFormatter round trip, so every type reachable from the
		/// dataset must be serializable. The copy is detached from later updates to the live
		/// dataset.
		/// </summary>
		private DataSet CloneForLogging(DataSet daSet)
		{
			using (IO.MemoryStream ms = new IO.MemoryStream())
			{
				Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				bf.Serialize(ms, daSet);
				ms.Position = 0;
				DataSet daSetClone = (DataSet)bf.Deserialize(ms);
				return daSetClone;
			}
		}
	}
}
