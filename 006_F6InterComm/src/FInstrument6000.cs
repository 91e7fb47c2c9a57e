/*
 * Implements the instrument for the F6000 family on top of the base heartbeat and battery
 * machinery. Battery and abort calls only set request flags, and the base worker later calls
 * SetBatteryOn or SetBatteryOff here. Heartbeat sends an echo command whose reply or timeout feeds
 * the base online tracking. GetHardwareConfiguration accepts the reading only for a fixed set of
 * model IDs, which decides whether the base marks the instrument online. Test runs go to static
 * helpers and keep failures in TestException, and Heartbeat shares a lock with state simulation,
 * so a heartbeat waits while a simulation runs.
 */
using System;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Net;
using System.Resources;
using log4net;

namespace F6InterComm
{
    public class FInstrument6000 : FInstrument, IDisposable
    {
        /// <summary>
        /// Separate from the base class's private lock; Heartbeat and ExecuteStateSimulation hold
        /// it while using the channel. Field initializers run before the base constructor, so it
        /// exists before the base worker can call Heartbeat.
        /// </summary>
        private readonly Object thisCode = new Object();

        /// <summary>
        /// The base constructor opens the channel and starts the heartbeat worker before this body
        /// runs.
        /// </summary>
        public FInstrument6000(FChannel channel)
            : base(channel)
        {
        }

        #region F6000 instrument functions

        /// <summary>
        /// Only queues the request; the base worker sends the command when Idle and online, as it
        /// does for BatteryOn below.
        /// </summary>
        public override void BatteryOff()
        {
            RequestBatteryOff = true;
        }

        public override void BatteryOn(int voltage)
        {
            BatteryVoltage     = voltage;
            RequestBatteryOn   = true;
        }

        /// <summary>
        /// Sets the flag that ConnectionCheck polls; nothing is sent to the instrument here.
        /// </summary>
        public override void AbortTest()
        {
            RequestAbortTest = true;
        }

        /// <summary>
        /// Sends a read-hardware-present command and returns it only when ModelId is one of the
        /// seven listed models. Any other model yields null, which the base worker treats as no
        /// configuration, so the instrument stays offline. Exceptions from Execute are not caught
        /// here.
        /// </summary>
        public override FCommand GetHardwareConfiguration()
        {
            FCommandReadHardwarePresent oFCommand = new FCommandReadHardwarePresent();
            oFCommand.Execute(Channel);

            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6150)
            {
                return oFCommand;
            }
            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6150A)
            {
                return oFCommand;
            }
            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6150B)
            {
                return oFCommand;
            }
            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6150C)
            {
                return oFCommand;
            }
            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6150S)
            {
                return oFCommand;
            }
            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6300)
            {
                return oFCommand;
            }
            if(oFCommand.ModelId == ObsaroColF6000Constants.F6xModelId.F6350)
            {
                return oFCommand;
            }

            return null;
        }

        /// <summary>
        /// Builds the report from the stored configuration, not from a fresh read. Each entry is a
        /// literal label, a space, the value and two newlines. The firmware entry joins the version
        /// parts, e.g. major 1, minor 2, engineering 3 and build 45 give "1.2.3 Build 45".
        /// </summary>
        public override string GetHardwareConfigurationText()
        {
            StringBuilder oMsgBuilder = new StringBuilder();

            if (HardwareConfiguration == null)
            {
                oMsgBuilder.Append("No instrument found." + Environment.NewLine);
            }
            else
            {
                FCommandReadHardwarePresent oHardwarePresent = HardwareConfiguration;
                oMsgBuilder.AppendFormat("{0} {1}{2}{3}", "SR.Model", oHardwarePresent.ModelId, Environment.NewLine, Environment.NewLine);
                oMsgBuilder.AppendFormat("{0} {1}{2}{3}", "SR.CPUID", oHardwarePresent.InstrumentCPUID, Environment.NewLine, Environment.NewLine);
                oMsgBuilder.AppendFormat("{0} {1}.{2}.{3} Build {4}{5}{6}", "SR.FirmwareVersion", oHardwarePresent.FirmwareVersionMajor, oHardwarePresent.FirmwareVersionMinor, oHardwarePresent.FirmwareVersionEngineering, oHardwarePresent.FirmwareVersionBuild, Environment.NewLine, Environment.NewLine);
                oMsgBuilder.AppendFormat("{0} {1}{2}{3}", "SR.Capability", oHardwarePresent.Capability, Environment.NewLine, Environment.NewLine);
                oMsgBuilder.AppendFormat("{0} {1}{2}{3}", "SR.DetectedHardwareBoards", oHardwarePresent.DetectedHardwareBoards, Environment.NewLine, Environment.NewLine);
                oMsgBuilder.AppendFormat("{0} {1}{2}{3}", "SR.HardwareMask", oHardwarePresent.HardwareMask, Environment.NewLine, Environment.NewLine);
                oMsgBuilder.AppendFormat("{0} {1}{2}{3}", "SR.HardwareOptions", oHardwarePresent.HardwareOptions, Environment.NewLine, Environment.NewLine);
            }
            return oMsgBuilder.ToString();
        }

        /// <summary>
        /// Queries the instrument on each call rather than using the stored configuration.
        /// </summary>
        public override string GetHardwareMarketingIdentifier()
        {
            FCommandGetMarketingIdentifier oFCommand = new FCommandGetMarketingIdentifier();
            oFCommand.Execute(Channel);

            return oFCommand.MarketingIdentifier;
        }


        /// <summary>
        /// Tests bit 16 of HardwareOptions. For example, options 0x00010004 masked with 0x00010000
        /// give 0x00010000, so the result is true; 0x00000004 gives 0 and false. Also false when no
        /// configuration is stored.
        /// </summary>
        public override bool IsVariableBatteryPresent()
        {
            bool isVariableBatteryPresent = false;

            if (HardwareConfiguration != null)                                                        //  If there is hardware attached
            {
                FCommandReadHardwarePresent oHardwarePresent = HardwareConfiguration;                       //  Get hardware
                uint uiHardwareOptions = (uint)oHardwarePresent.HardwareOptions;                            //  Get hardware options

                uint uiVarBatMask = 0x00010000;                                                             //  Get mask for var battery
                uint uiVarBattery = uiHardwareOptions & uiVarBatMask;                                       //  Remove all options expect battery

                if (uiVarBattery == uiVarBatMask)                                                           //  If it is var battery
                {
                    isVariableBatteryPresent = true;
                }
            }
            return isVariableBatteryPresent;
        }


        /// <summary>
        /// Variable-battery hardware gets six voltages and fixed hardware three. If BatteryVoltage
        /// is still 0, it is set to the first entry, 24 or 48, so a later battery-on request has a
        /// default.
        /// </summary>
        public override string[] GetValidBatteryVoltages()
        {
            string[] batteryOn;
            if (IsVariableBatteryPresent())
            {
                batteryOn = "24,48,110,125,220,250".Split(',');
            }
            else
            {
                batteryOn = "48,125,250".Split(',');
            }

            if (BatteryVoltage == 0)
            {
                BatteryVoltage = Convert.ToInt32(batteryOn[0]);
            }

            return batteryOn;
        }

        /// <summary>
        /// Send an echo heartbeat to the instrument.
        /// </summary>
        /// 
        public override void Heartbeat()
        {
            // The echo payload is the text of MessagesSent converted to bytes and copied to the
            // start of CommandEchoData, so that array must be at least as long as the text. The
            // command runs under thisCode, so the base worker waits here while a state simulation
            // holds the lock.
            FCommandEchoTest oCommand = new FCommandEchoTest();
            byte[] buffer;
            buffer = RawDataManagement.StringToByteArray(MessagesSent.ToString());
            oCommand.CommandEchoData.Initialize();
            buffer.CopyTo(oCommand.CommandEchoData, 0);
            lock (this.thisCode)
            {
                try
                {
                    oCommand.Execute(Channel);
                }
                catch (SerialTimeOutException)
                {
                    // A timeout zeroes the received count, which clears the reply flag so the base
                    // worker counts this heartbeat as missed; other exceptions propagate to the
                    // worker.
                    MessagesReceived = 0;
                }
            }
        }

        /// <summary>
        /// Called by the base worker; sends voltage 0 with the variable and on flags false.
        /// </summary>
        public override void SetBatteryOff()
        {
            FCommandSetBatteryVoltage oBatteryOff = new FCommandSetBatteryVoltage();
            oBatteryOff.BatteryVoltageSetting = 0;
            oBatteryOff.Variable = false;
            oBatteryOff.BatteryOn = false;
            oBatteryOff.Execute(Channel);
        }

        /// <summary>
        /// Variable hardware takes the requested voltage scaled by 100, e.g. 110 becomes 11000, and
        /// 110 is returned. Fixed hardware maps it to a supported level: below 125 gives 48, 125 to
        /// 249 gives 125, and 250 and above gives 250, so 220 returns 125. The returned value
        /// becomes the base CurrentBatteryVoltage. With no configuration nothing is sent and the
        /// request is returned unchanged.
        /// </summary>
        public override int SetBatteryOn(int voltage)
        {
            FCommandSetBatteryVoltage oBatteryOn = new FCommandSetBatteryVoltage();

            if(HardwareConfiguration != null)                                           //  If there is hardware attached
            {
                oBatteryOn.Variable = IsVariableBatteryPresent();                       //  See if variable battery is present

                if (oBatteryOn.Variable)                                                //  If it is variable battery
                {
                    oBatteryOn.BatteryVoltageSetting = voltage * 100;                   //  Set the voltage
                }
                else
                {
                    if(voltage < 125)                                                   //  If it is lower than 125
                    {
                        oBatteryOn.BatteryAmplitude = ObsaroColF6000Constants.F6xBatteryAmplitude.F6xBatteryAmplitude48Volts;//  Set to 48
                        voltage = 48;
                    }
                    else if(voltage < 250)                                                  //  Else if lower than 250
                    {
                        oBatteryOn.BatteryAmplitude = ObsaroColF6000Constants.F6xBatteryAmplitude.F6xBatteryAmplitude125Volts;//  Set to 125
                        voltage = 125;
                    }
                    else                                                                    //  Else
                    {
                        oBatteryOn.BatteryAmplitude = ObsaroColF6000Constants.F6xBatteryAmplitude.F6xBatteryAmplitude250Volts;//  Set to 250
                        voltage = 250;
                    }
                   
                }
                oBatteryOn.BatteryOn = true;                                            //  Battery should be ON
                oBatteryOn.Execute(Channel);                                            //  Execute command
            }

            return voltage;
        }

        /// <summary>
        /// Polls every 500 ms, sleeping before each check, until the run status reads idle. Only
        /// RequestAbortTest ends it early; there is no retry limit, and command exceptions
        /// propagate to the caller.
        /// </summary>
        public void ConnectionCheck()
        {
            FCommandConnectionCheck oConnectionCheck = new FCommandConnectionCheck();

            do
            {
                Thread.Sleep(500);

                if (RequestAbortTest)
                {
                    return;
                }

                oConnectionCheck.Execute(Channel);      //  Check the status of the connection.
            }while(oConnectionCheck.RunStatus != ObsaroColF6000Constants.F6xRunStatus.F6xIdle);
            
        }

        /// <summary>
        /// Sends the address and mask to the instrument; failures are logged with full details and
        /// rethrown.
        /// </summary>
        private void FOperationIPSetExecute(IPAddress address, IPAddress mask)
        {
            FCommandIPSet oFCommand = null;

            try
            {
                // A thread name can be set only once, so it is assigned only when the current
                // thread has none; the same check appears in each worker entry point below.
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "FOp Worker";
                }
                oFCommand = new FCommandIPSet();
                oFCommand.IPAddress = address;
                oFCommand.SubnetMask = mask;
                oFCommand.Execute(Channel);
            }
            catch (System.Exception exception)
            {
                LogException(exception);
                throw; // RETHROW
            }
        }

        /// <summary>
        /// Same log-and-rethrow pattern as the IP set operation.
        /// </summary>
        private void FOperationReadHardwarePresentExecute()
        {
            FCommandReadHardwarePresent oFCommand = null;

            try
            {
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "FOp Worker";
                }
                oFCommand = new FCommandReadHardwarePresent();
                oFCommand.Execute(Channel);
            }
            catch (System.Exception exception)
            {
                LogException(exception);
                throw;  // RETHROW
            }
        }

        #endregion F6000 instruments functions

        #region F6000 test functions

        /// <summary>
        /// Holds the same lock as Heartbeat for the whole simulation. Timeout, system-error and
        /// invalid-response failures are logged as warnings and kept in TestException.
        /// </summary>
        public override void ExecuteStateSimulation(TestBase oTest)
        {
            // While this lock is held, the base worker blocks inside Heartbeat, so no heartbeats
            // are sent or judged until the simulation ends.
            lock (this.thisCode)
            {
                try
                {
                    if (Thread.CurrentThread.Name == null)
                    {
                        Thread.CurrentThread.Name = "FOp Worker";
                    }

                    // A test that is not a StateSimulationTest fails the cast here and lands in
                    // the general catch below.
                    F6000StateSimulationExecute.F6000StateSimulation(this, (StateSimulationTest)oTest);
                }

                catch (SerialTimeOutException serialTimeOut)
                {
                    // These warnings log only the message, without the stack trace that
                    // LogException writes.
                    ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                    log.Warn(serialTimeOut.Message);
                    m_oTestException = serialTimeOut;
                    return;
                }
                catch (SystemErrorException systemError)
                {
                    ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                    log.Warn(systemError.Message);
                    m_oTestException = systemError;
                    return;

                }
                catch (InvalidResponseException invalidResponse)
                {
                    ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                    log.Warn(invalidResponse.Message);
                    m_oTestException = invalidResponse;

                }


                catch (System.Exception exception)
                {
                    // Any other failure is logged at error level and stored; OperationComplete
                    // still fires afterwards through the base callback.
                    LogException(exception);
                    m_oTestException = exception;
                }
                string label = oTest.Label;
            }
        }

        /// <summary>
        /// Runs without thisCode, so heartbeats continue on the channel during playback. Failures,
        /// including a wrong test type, are logged and stored in TestException rather than thrown.
        /// </summary>
        public override void ExecutePlayback(TestBase test)
        {
            try
            {
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "FOp Worker";
                }

                F6000PlaybackExecute.F6000Playback(this, (PlaybackTest)test);
            }
            catch (System.Exception exception)
            {
                LogException(exception);
                m_oTestException = exception;
            }
        }

        /// <summary>
        /// Same pattern as ExecutePlayback, passing the RecordingTest to F6000RecordOnly.
        /// </summary>
        public override void ExecuteRecording(TestBase test)
        {
            try
            {
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "FOp Worker";
                }

                F6000StateSimulationExecute.F6000RecordOnly(this, (RecordingTest)test);
            }
            catch (System.Exception exception)
            {
                LogException(exception);
                m_oTestException = exception;
            }
        }

        /// <summary>
        /// Logs the full exception text, including the stack trace, at error level.
        /// </summary>
        private void LogException(Exception e)
        {
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            string msg = e.ToString();
            log.Error(msg);
        }
        #endregion F6000 test functions

    }
}
