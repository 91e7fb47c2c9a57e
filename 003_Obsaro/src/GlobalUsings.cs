// The main program's log calls (LogUtils.Instance.WriteToLog) go to the one LogUtils of
// F6InterComm (006) rather than to a copy of it.
global using LogUtils = F6InterComm.LogUtils;
