/*
 * Runs a console diagnostic for the EDUSBAgent: it creates a log file beside the executable, then
 * reports USB-connected printers, whether the configured server answers an echo, whether the agent
 * process is running, and the agent's error events from the Application event log. Main runs the
 * steps in order, Tests holds the individual checks, and LogHelper writes each result to the file.
 * Every result goes both to the console and to the log. LogHelper.Init must run before any
 * AppendMessage, because AppendMessage writes to the path Init stores. A config file without the
 * agent section ends the run before the later checks.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;

using Mivolix.Core;
using Mivolix.PCC;
using Mivolix.PCC.USB;

namespace PCCAgentDiag
{
    internal class Program
    {
        static readonly string m_ProcessName = "EDUSBAgent";
        static readonly string m_ProcessExeName = "EDUSBAgent.exe";
        /// <summary>
        /// Built when the class is initialised, using the process name as the service name. It is
        /// used only when no matching process is found, to try to start the service.
        /// </summary>
        static readonly ServiceController m_ServiceController = new ServiceController(m_ProcessName);

        const string LOGFILENAME = "Logs.txt";

        static PCCAgentConfigurationSection m_Configuration = null;
        static ConfigurationHelper m_ConfigurationHelper = null;

        static void Main(string[] args)
        {
            string message = string.Empty;
            // Element 0 of the command-line arguments is the program path, so this is the
            // executable's directory. It holds both the log file and the agent's config file.
            string configPath = System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);

            try
            {
                // The name is joined without a separator, giving "EDUSBAgentLogs.txt" in the
                // executable's directory.
                string filename = System.IO.Path.Combine(configPath, m_ProcessName + LOGFILENAME);

                // Init creates or truncates the log, so each run starts with an empty file. It
                // must come before any AppendMessage call.
                LogHelper.Init(filename);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("File output error has occurred in this program. Please run this program as an Administrator.");
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine("Press a key to exit...");
                System.Console.ReadKey();
                // The program exits with code 0 even on this failure path, after the user presses
                // a key.
                System.Environment.Exit(0);
                return;
            }

            List<IPrinter> connectedPrinters = Tests.GetUSBConnectedPrintersData();

            if (Argument.IsNotNull(connectedPrinters))
            {
                message = string.Format("USB connected printer(s): {0}", connectedPrinters.Count);
                System.Console.WriteLine(message);
                // Only the printer-count line gets a timestamp; the per-printer lines below are
                // logged as they are.
                LogHelper.AppendMessage(string.Format("{0} : \t{1}", DateTime.Now, message));

                if (Argument.IsNotNull(connectedPrinters) && (connectedPrinters.Count > 0))
                {
                    foreach (IPrinter printer in connectedPrinters)
                    {
                        message = string.Format("\t- {0} with serial number '{1}', mac address '{2}'", printer.ModelName, printer.SerialNumber, printer.MAC);
                        System.Console.WriteLine(message);
                        LogHelper.AppendMessage(message);
                    }
                }
            }

            // This is the agent's own config file, "EDUSBAgent.exe.config", and it is expected in
            // the same directory as this tool.
            string configName = string.Format("{0}.config", m_ProcessExeName);
            string configFilename = System.IO.Path.Combine(configPath, configName);
            
            // If the config file doesn't exist then no need to continue any agent tests.
            if (System.IO.File.Exists(configFilename))
            {
                m_ConfigurationHelper = new ConfigurationHelper(configFilename);
                m_Configuration = m_ConfigurationHelper.AgentConfigurationSection;

                // If the PCC Agent section is missing form the config file there is no need to continue any tests.
                if (!Argument.IsNull(m_Configuration))
                {
                    // The ternary fills {1} with "" or "not ", so the line reads "<ip> server is
                    // alive." or "<ip> server is not alive."
                    message = ((Tests.IsServerAlive(m_Configuration.ServerIP, m_Configuration.ServerPort) == true) ? (string.Format("{0} server is {1}alive.", m_Configuration.ServerIP, "")) : (string.Format("{0} server is {1}alive.", m_Configuration.ServerIP, "not ")));
                    System.Console.WriteLine();
                    System.Console.WriteLine(message);
                    LogHelper.AppendMessage(message);
                }
                else
                {
                    message = "The PCC Agent configuration section is missing in the configuration file.";
                    System.Console.WriteLine();
                    System.Console.WriteLine(message);
                    LogHelper.AppendMessage(message);

                    // Returning here skips the agent check, the event log scan and the "Press a
                    // key" wait. A missing config file, unlike a missing section, still falls
                    // through to those checks.
                    return;
                }
            }
            else
            {
                message = "The PCC Agent configuration file is missing.";
                System.Console.WriteLine();
                System.Console.WriteLine(message);
                LogHelper.AppendMessage(message);
            }

            // IsAgentRunning can start the service as a side effect, so "running" may be reported
            // after the agent was just started by this call.
            message = ((Tests.IsAgentRunning(m_ServiceController, m_ProcessName) == true) ? (string.Format("{0} is {1} running.", m_ProcessName, "")) : (string.Format("{0} is {1} running.", m_ProcessName, "not")));
            System.Console.WriteLine();
            System.Console.WriteLine(message);
            LogHelper.AppendMessage(message);

            List<string> errorEntries = Tests.GetEventLogEntries(m_ProcessName);

            if (Argument.IsNotNull(errorEntries) && (errorEntries.Count > 0))
            {
                message = string.Format("{0} event error log:", m_ProcessName);
                System.Console.WriteLine();
                System.Console.WriteLine(message);
                LogHelper.AppendMessage(message);

                foreach (string entry in errorEntries)
                {
                    message = string.Format("-{0}", entry);
                    System.Console.WriteLine(message);
                    LogHelper.AppendMessage(message);
                }
            }

            System.Console.WriteLine();
            System.Console.WriteLine("Press a key to exit...");
            System.Console.ReadKey();

            System.Environment.Exit(0);
        }
    }

    internal class Tests
    {
        // Checks to see if the EDUSBAgent network process is running.
        public static bool IsAgentRunning(ServiceController controller, string processName)
        {
            bool result = true;
            // GetProcessesByName takes the name without ".exe". If no process matches, the result
            // is whether starting the service succeeded, not whether the agent was already up.
            Process[] processes = Process.GetProcessesByName(processName);

            if (processes.Length == 0)
            {
                return (StartService(controller));
            }

            return result;
        }

        // Sends an EchoMessage to the PCC Server to see if it is alive.
        public static bool IsServerAlive(string serverIp, int serverPort)
        {
            bool result = false;

            // Only an OKMessage reply counts as alive. A different reply, or any exception from
            // connecting or sending, is swallowed and leaves the result false.
            using (TcpListenerProxy listenerProxy = new TcpListenerProxy(serverIp, serverPort))
            {
                try
                {
                    using (EchoMessage echoMessage = new EchoMessage())
                    {
                        Message response = listenerProxy.Send(echoMessage);

                        if (response.IsOfType<OKMessage>())
                            result = true;
                    }
                }
                catch
                {
                }
                finally
                {
                    // Close runs in finally whether or not Send threw, before the using block
                    // disposes the proxy.
                    if (Argument.IsNotNull(listenerProxy))
                        listenerProxy.Close();
                }
            }

            return result;
        }

        public static List<IPrinter> GetUSBConnectedPrintersData()
        {
            List<IPrinter> result = new List<IPrinter>();

            // Each gateway in the factory list is queried by its own serial number, with the
            // second argument passed as the string "1".
            if (USBGatewayFactory.GatewayList.Count > 0)
            {
                foreach (KeyValuePair<string, DefaultUSBGateway> pair in USBGatewayFactory.GatewayList)
                {
                    DefaultUSBGateway g = pair.Value;
                    string capviewInterrupted = "1";
                    MessageDataCollection capData = g.GetAllInformation(g.GetSerialNumber(), capviewInterrupted);

                    // A gateway that returns a null collection is skipped, so the count can be
                    // lower than the number of gateways.
                    if (Argument.IsNotNull(capData))
                    {
                        AgentInfoData.SetUSBAgentInfoData(capData);
                        
                        USBPrinter printer = new USBPrinter(capData);

                        result.Add(printer as IPrinter);
                    }
                }
            }

            return result;
        }

        // Gets the EDUSBAgent network process's error events from the Event Log.
        public static List<string> GetEventLogEntries(string processName)
        {
            List<string> result = new List<string>();
            
            using (EventLog eventLog = new EventLog("Application", "."))
            {
                EventLogEntryCollection entries = eventLog.Entries;

                // The loop walks backward from the last index, so the result lists matching
                // entries in the reverse of the log's own order.
                for (int enryIndex = (entries.Count - 1); enryIndex >= 0; enryIndex--)
                {
                    EventLogEntry e = entries[enryIndex];

                    // Matches entries of type Error whose source contains the process name as a
                    // case-sensitive substring. Times are converted to UTC before formatting.
                    if (e.EntryType.ToString().Equals("Error") && e.Source.Contains(processName))
                        result.Add(string.Format("{0}:\t{1}", e.TimeGenerated.ToUniversalTime(), e.Message));
                }
            }

            return result;
        }

        private static bool StartService(ServiceController controller)
        {
            bool result = false;

            try
            {
                controller.Start();
                // WaitForStatus throws if the service is not running within 30 seconds. That
                // exception, or any failure from Start such as a missing service, is swallowed and
                // leads to false.
                controller.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));

                result = true;
            }
            catch
            {
            }

            return result;
        }
    }

    internal static class LogHelper
    {
        /// <summary>
        /// The path stays empty until Init sets it.
        /// </summary>
        static string m_Path = string.Empty;

        public static void Init(string filename)
        {
            m_Path = filename;

            // The stream from File.Create is disposed at once so that later appends can open the
            // file.
            using (System.IO.File.Create(m_Path)) { };
        }

        public static void AppendMessage(string message)
        {
            // The file is opened in append mode for each message and closed after the write, so
            // every line is on disk before the next step runs.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(m_Path, true))
            {
                sw.WriteLine(message);
            }
        }
    }
}
