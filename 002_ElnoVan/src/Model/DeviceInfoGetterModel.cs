/*
 * Turns a list of device entries (an IP address, a DNS name, a search pair or free text) into
 * device records holding IP, MAC, manufacturer and model name. Each entry gets its own task chain
 * with four stages: address resolution and ping, then an ENPC query held under a static lock, then
 * an SNMP query for devices ENPC did not identify, and finally Completed. Completed sorts the
 * entry into the success or failure collections and raises Collected. The Execute overload that
 * takes a ref list blocks until every chain ends, returns the successes and replaces the list with
 * the failures. The other overload returns at once, so its caller relies on Collected and
 * GetFailedAndNoExecuteDevices. StopGetting cancels the shared token, which every stage checks.
 */
using ElnoVan.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ElnoVan.Model
{
    public class DeviceInfoGetterModel
    {
        private const string MANUFACTURER_MIVOLIX = "MIVOLIX";

        private const uint GET_IP_FROM_MAC_TIMEOUT = 2;

        /// <summary>
        /// Passed with PING_RETRY to IPHelper.Ping in DoWorkIpResolve; as public statics, a change
        /// affects every instance and every run.
        /// </summary>
        public static int PING_TIMEOUT = 500;

        public static int PING_RETRY = 2;

        /// <summary>
        /// DoWorkEnpc reads the MAC over unicast up to this many times before it accepts the IP
        /// address as the device's.
        /// </summary>
        private const int REPEAT_COUNT_VERIFY_MAC = 3;

        private BoronCustomClient m_Client;

        /// <summary>
        /// Holds only items whose IP, MAC, manufacturer and model name are all non-empty. Completed
        /// adds to it from many task threads at once, hence the concurrent collection.
        /// </summary>
        private BlockingCollection<InputDeviceItem> m_OutputList = new BlockingCollection<InputDeviceItem>();

        /// <summary>
        /// Input elements whose chain ended without a full record; the ref Execute hands these back
        /// to its caller.
        /// </summary>
        private BlockingCollection<PlfFileFormatElement> m_FailInputList = new BlockingCollection<PlfFileFormatElement>();

        /// <summary>
        /// Input elements that produced a full record; GetFailedAndNoExecuteDevices subtracts them
        /// from m_ExecuteList.
        /// </summary>
        private BlockingCollection<PlfFileFormatElement> m_SuccessInputList = new BlockingCollection<PlfFileFormatElement>();

        /// <summary>
        /// Total number of entries, reported as totalInput in every Collected event.
        /// </summary>
        private int m_InputCount;

        /// <summary>
        /// Filled only by the non-ref Execute; with the ref overload it stays empty.
        /// </summary>
        private List<PlfFileFormatElement> m_ExecuteList = new List<PlfFileFormatElement>();

        /// <summary>
        /// Created only in the constructor, so after StopGetting every later run of this instance
        /// stops at its first stage check.
        /// </summary>
        private CancellationTokenSource m_Cts;

        /// <summary>
        /// Static, so ENPC exchanges from all instances run one at a time.
        /// </summary>
        private static object m_Lock = new object();

        public event DeviceInfoGetterModelEventHandler Collected;

        public DeviceInfoGetterModel()
        {
            this.m_Cts = new CancellationTokenSource();
            this.m_Client = BoronCustomClient.GetInstance();
        }

        /// <summary>
        /// Executes GetDeviceInfo.
        /// </summary>
        public List<InputDeviceItem> Execute(ref List<PlfFileFormatElement> elementList)
        {
            // For example, 10 entries make every Collected event report totalInput 10.
            this.m_InputCount = elementList.Count;

            // The loop walks this copy because the ref parameter is reassigned at the end.
            var clone = new List<PlfFileFormatElement>(elementList);

            Task[] tasks = new Task[clone.Count];
            for (int i = 0; i < clone.Count; ++i)
            {
                var element = clone[i];
                // Each stage receives the previous result through t.Result; a null from any stage
                // passes through to Completed, which records the entry as failed.
                tasks[i] = Task.Factory.StartNew(() => { return this.DoWorkIpResolve(element); })
                .ContinueWith((t) => { return this.DoWorkEnpc(t.Result); })
                .ContinueWith((t) => { return this.DoWorkSnmp(t.Result); })
                .ContinueWith((t) =>
                {
                    this.Completed(element, t.Result);
                });
            }

            // Blocks the caller until all chains, Completed included, have run.
            Task.WaitAll(tasks);

            // The caller's variable now holds only the failed entries, so it can be passed
            // straight into a retry.
            elementList = new List<PlfFileFormatElement>( this.m_FailInputList.ToList());

            return this.m_OutputList.ToList();
        }

        /// <summary>
        /// Executes GetDeviceInfo.
        /// </summary>
        public void Execute(List<PlfFileFormatElement> elementList)
        {
            // DataTraffic sets the process-wide thread pool ceiling: 2 gives 768, 1 gives 512, 0
            // gives 256, and any other value gives 512.
            if (OptionSettings.GetInstance().DeviceDataCollection.DataTraffic == 2)
            {
                System.Threading.ThreadPool.SetMaxThreads(768, 768);
            }
            else if (OptionSettings.GetInstance().DeviceDataCollection.DataTraffic == 1)
            {
                System.Threading.ThreadPool.SetMaxThreads(512, 512);
            }
            else if (OptionSettings.GetInstance().DeviceDataCollection.DataTraffic == 0)
            {
                System.Threading.ThreadPool.SetMaxThreads(256, 256);
            }
            else
            {
                System.Threading.ThreadPool.SetMaxThreads(512, 512);
            }
            
            this.m_ExecuteList = new List<PlfFileFormatElement>(elementList);

            this.m_InputCount = elementList.Count;

            Task[] tasks = new Task[elementList.Count];
            for (int i = 0; i < elementList.Count; ++i)
            {
                var element = elementList[i];
                // Every stage gets the token, so once it is cancelled, stages that have not
                // started are cancelled instead of run. Completed may then never run for some
                // entries; they still show up in GetFailedAndNoExecuteDevices because they are
                // missing from the success list.
                tasks[i] = Task.Factory.StartNew(() => { return this.DoWorkIpResolve(element); },this.m_Cts.Token)
                .ContinueWith((t) => { return this.DoWorkEnpc(t.Result); }, this.m_Cts.Token)
                .ContinueWith((t) => { return this.DoWorkSnmp(t.Result); }, this.m_Cts.Token)
                .ContinueWith((t) =>
                {
                    this.Completed(element, t.Result);
                }, this.m_Cts.Token);
            }
        }

        /// <summary>
        /// Returns without waiting; running stages notice the request at their next
        /// IsCancellationRequested check.
        /// </summary>
        public void StopGetting()
        {
            this.m_Cts.Cancel();
        }


        /// <summary>
        /// Do IP resolution.
        /// </summary>
        private InputDeviceItem DoWorkIpResolve(PlfFileFormatElement element)
        {
            if (!this.m_Cts.IsCancellationRequested)
            {
                // Convert element to item
                InputDeviceItem ret = new InputDeviceItem
                {
                    IPSettingType = IPSettingTypeForENPC.Unknown,
                    IPAddress = string.Empty,
                    MACAddress = string.Empty,
                    ModelName = string.Empty,
                    Manufacturer = string.Empty,
                    IsEnpcEnable = false,
                    UserInput1 = element.UserInput1,
                    UserInput2 = element.UserInput2,
                    UserInput3 = element.UserInput3,
                    UserInput4 = element.UserInput4
                };

                // Type is a string, compared with the name of each DeviceInputType value.
                if (element.Type == DeviceInputType.IpAddress.ToString())
                {
                    // If this element is IP address, set the value from element
                    ret.IPAddress = element.ID;
                }
                else if (element.Type == DeviceInputType.DNSName.ToString())
                {
                    // If this element is DNS name, set the value from element after resolution
                    System.Net.IPAddress addr = IPHelper.GetIPAddressForDNS(element.ID);
                    // A failed lookup leaves IPAddress empty, and DNS entries carry no MAC, so the
                    // stage returns null.
                    if (addr != null)
                    {
                        ret.IPAddress = addr.ToString();
                    }
                }
                else if (element.Type == DeviceInputType.Search.ToString())
                {
                    // If this element is search string, set the value from element
                    ret.IPAddress = element.ID;
                    // The MAC from ID2 is kept even if the ping below clears the IP, so DoWorkEnpc
                    // can still look the IP up from the MAC.
                    ret.MACAddress = element.ID2;
                }
                else if (element.Type == DeviceInputType.Unknown.ToString())
                {
                    // If this element is unknown, check if the ID is IP address
                    if (IpAddressUtility.IsValidIpAddress(element.ID))
                    {
                        ret.IPAddress = element.ID;
                    }
                }

                // IP Address check for ping
                if(IpAddressUtility.IsValidIpAddress(ret.IPAddress))
                {
                    // An address that does not answer is cleared. For example, an IpAddress entry
                    // whose host stays silent ends with empty IP and MAC and returns null.
                    if (!ElnoVan.Common.IPHelper.Ping(ret.IPAddress, PING_TIMEOUT, PING_RETRY))
                    {
                        ret.IPAddress = string.Empty;
                    }
                }
                if (string.IsNullOrEmpty(ret.IPAddress) && string.IsNullOrEmpty(ret.MACAddress))
                {
                    // An error occurred
                    return null;
                }

                return ret;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Try to get manufacturer from SNMP if search by IP address.
        /// (Because ENPC does not response for devices with WPA encryption. And SNMP is the only way on MIVOLIX specification)
        /// </summary>
        private InputDeviceItem DoWorkSnmp(InputDeviceItem item)
        {
            if (!this.m_Cts.IsCancellationRequested)
            {
                // A null from the earlier stage is passed on so Completed records the failure.
                if (item == null) return null;

                // Skip SNMP search if there is no valid IP Address
                if (string.IsNullOrEmpty(item.IPAddress)) return item;
                // Devices ENPC identified already have every field set and skip SNMP.
                if (!item.IsEnpcEnable)                
                {
                    if (IpAddressUtility.IsValidIpAddress(item.IPAddress))
                    {
                        var snmpModel = new SnmpCommunicationModel();
                        SnmpResult snmpResult;
                        SnmpClientVersion2 snmpClient = null;
                        try
                        {
                            snmpClient = SnmpUtility.GetAvailableSnmpClient(item.IPAddress, out snmpResult, null);

                            // With no SNMP answer the item goes on with an empty manufacturer,
                            // which Completed counts as a failure.
                            if (snmpClient == null)
                            {
                                return item;
                            }

                            snmpModel.CollectValues(snmpClient);

                            item.Manufacturer = snmpModel.GetManufacturer();
                            item.ModelName = snmpModel.GetModelName(item.Manufacturer);
                            // Replaces any MAC from the input or from ENPC with the one read over
                            // SNMP.
                            item.MACAddress = snmpModel.GetMacAddress(snmpClient);
                        }
                        finally
                        {
                            // Disposes the client even when CollectValues or the getters throw.
                            if (snmpClient != null)
                            {
                                snmpClient.Dispose();
                            }
                        }
                    }
                    
                }

                return item;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Do ENPC communication.
        /// </summary>
        private InputDeviceItem DoWorkEnpc(InputDeviceItem item)
        {
            if (!this.m_Cts.IsCancellationRequested)
            {
                if (item == null) return null;

                // Items built by DoWorkIpResolve have an empty Manufacturer, so in these pipelines
                // the ENPC query is always tried.
                if (!string.IsNullOrEmpty(item.Manufacturer) && item.Manufacturer.ToLower() != MANUFACTURER_MIVOLIX.ToLower()) return item;

                lock (m_Lock)
                {
                    // Checked again after possibly waiting a long time for the lock.
                    if (this.m_Cts.IsCancellationRequested)
                    {
                        return null;
                    }

                    var enpcModel = new EnpcCommunicationModel();
                    // First step
                
                        // IF it is MAC address search only case, try to get IP address from MAC
                    if ((string.IsNullOrEmpty(item.IPAddress)) && (!string.IsNullOrEmpty(item.MACAddress)))
                    {
                        var optionForGetIpAddressFromMacAddress = enpcModel.MakeProbeOption();
   
                        var resultIP = this.m_Client.GetIPAddressFromMAC(item.IPAddress, item.MACAddress, optionForGetIpAddressFromMacAddress, 2000);

                        if (!string.IsNullOrEmpty(resultIP))
                        {
                            item.IPAddress = resultIP;
                        }
                        else
                        {
                            // Error
                            return null;
                        }
                    }

                    if (this.m_Cts.IsCancellationRequested)
                    {
                        return null;
                    }

                    // Get device model name by STATUSREQUEST
                    BoronCustomClientOptionForPacket model;
                    if (IpAddressUtility.IsValidIpAddress(item.IPAddress))
                    {
                        // Try unicast with address set in the case of IP address search mode

                        model = enpcModel.MakePacketOption(item.IPAddress, string.Empty);

                        // Verifies that the device at this IP is the one with the input MAC. Any
                        // read that differs, an empty answer included, switches to a MAC-addressed
                        // packet and ends the loop. If all three reads match, the unicast-by-IP
                        // option stays in use.
                        if (!string.IsNullOrEmpty(item.MACAddress))
                        {
                            // Sometimes system failes with ENPC model determination if it tries ENPC twice immediately. 
                            // So repeat to verify IP address.
                            for (int i = 0; i < REPEAT_COUNT_VERIFY_MAC; i++)
                            {
                                if (enpcModel.GetMacAddress(model) != item.MACAddress)
                                {
                                    // If ENPC returns MAC address is different from the input
                                    // Try ENPC with the content of MAC address request. 
                                    model = enpcModel.MakePacketOption(string.Empty, item.MACAddress);
                                    // The IP must follow the device found by the MAC address. When
                                    // nothing answers for the MAC (e.g. a printer without ENPC), the
                                    // IP is kept for the SNMP step.
                                    var macIP = this.m_Client.GetIPAddressFromMAC(string.Empty, item.MACAddress, enpcModel.MakeProbeOption(), 2000);
                                    if (!string.IsNullOrEmpty(macIP))
                                    {
                                        item.IPAddress = macIP;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(item.MACAddress))
                    {
                        // Try broadcast with address set in the case of MAC address search mode
                        model = enpcModel.MakePacketOption(string.Empty, item.MACAddress);
                    }
                    else
                    {
                        return null;
                    }
                    
                    // An unrecognised device type returns the item with IsEnpcEnable false rather
                    // than null, so DoWorkSnmp still gets to try it.
                    var deviceType = enpcModel.GetDeviceTypeForENPC(model);
                    if (deviceType == DeviceTypeForENPC.UnKnown)
                    {
                        item.IPSettingType = IPSettingTypeForENPC.Unknown;
                        item.IsEnpcEnable = false;
                        return item;
                    }

                    if (this.m_Cts.IsCancellationRequested)
                    {
                        return null;
                    }

                    // EnpcCommunicationModel.GetMacAddress needs an IP in the option. The unicast
                    // path has one, and on the MAC path the MAC is already set.
                    if (string.IsNullOrEmpty(item.MACAddress))
                    {
                        item.MACAddress = enpcModel.GetMacAddress(model);
                    }

                    if (string.IsNullOrEmpty(item.MACAddress))
                    {
                        // MAce address is not found.
                        return null;
                    }

                    if (this.m_Cts.IsCancellationRequested)
                    {
                        return null;
                    }

                    item.IPSettingType = enpcModel.GetIPSettingTypeForENPC(model);
                    if (item.IPSettingType == IPSettingTypeForENPC.Unknown)
                    {
                        // Nothing setting item is found.
                        return null;
                    }

                    if (this.m_Cts.IsCancellationRequested)
                    {
                        return null;
                    }

                    item.ModelName = enpcModel.GetModelName(model, deviceType);
                    if (string.IsNullOrEmpty(item.ModelName))
                    {
                        // Model name is not found.
                        return null;
                    }
                }

                // Reached only after the MAC, IP setting type and model name were all found; these
                // values make DoWorkSnmp skip the device.
                item.Manufacturer = MANUFACTURER_MIVOLIX;
                item.IsEnpcEnable = true;

                return item;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Runs as the last stage of each chain and decides success, which needs IP, MAC,
        /// manufacturer and model name all non-empty.
        /// </summary>
        private void Completed(PlfFileFormatElement element, InputDeviceItem item)
        {
            if (!this.m_Cts.IsCancellationRequested)
            {
                bool ret = true;

                // A null result becomes a placeholder so that Collected still reports this entry.
                if (item == null)
                {
                    ret = false;
                    item = new InputDeviceItem { IsSuccess = false };
                }

                // Check input item
                ret = ret && !string.IsNullOrEmpty(item.IPAddress);
                ret = ret && !string.IsNullOrEmpty(item.MACAddress);
                ret = ret && !string.IsNullOrEmpty(item.Manufacturer);
                ret = ret && !string.IsNullOrEmpty(item.ModelName);

                item.IsSuccess = ret;

                if (!ret)
                {
                    // Error
                    this.m_FailInputList.Add(element);
                }
                else
                {
                    this.m_OutputList.Add(item);
                    this.m_SuccessInputList.Add(element);
                }

                // Raised on the task's worker thread, possibly from several tasks at once;
                // handlers must marshal to a UI thread themselves.
                if (this.Collected != null)
                {
                    // currentCollected counts successes plus failures so far. With 10 entries,
                    // after 3 successes and 1 failure it reports 4 of 10.
                    var officeModelEventArgs = new DeviceInfoGetterModelEventArgs
                    {
                        totalInput = this.m_InputCount,
                        currentCollected = this.m_OutputList.Count + this.m_FailInputList.Count,
                        item = item
                    };
                    this.Collected.Invoke(this, officeModelEventArgs);
                }
            }
        }

        /// <summary>
        /// Meant for after the non-ref Execute or StopGetting: lists every submitted element that
        /// did not succeed, including those whose chain never ran Completed.
        /// </summary>
        public List<PlfFileFormatElement> GetFailedAndNoExecuteDevices()
        {
            // Except and Distinct compare elements using PlfFileFormatElement's default equality.
            var list = this.m_ExecuteList.Except(this.m_SuccessInputList).ToList();
            list.AddRange(this.m_FailInputList);
                

            // Distinct drops elements that were both failed and absent from the success list,
            // which would otherwise appear twice.
            return list.Distinct().ToList();
        }

        public delegate void DeviceInfoGetterModelEventHandler(object sender, DeviceInfoGetterModelEventArgs e);

        /// <summary>
        /// Progress event data: totalInput is the entry count, currentCollected the number
        /// processed so far, and item the record just finished.
        /// </summary>
        public class DeviceInfoGetterModelEventArgs : System.EventArgs
        {
            public int totalInput;

            public int currentCollected;

            public InputDeviceItem item;
        }

        /// <summary>
        /// One device record as it moves through the stages; each stage fills or overwrites fields,
        /// and Completed sets IsSuccess.
        /// </summary>
        public class InputDeviceItem
        {
            public bool IsSuccess
            {
                get;
                set;
            }

            public IPSettingTypeForENPC IPSettingType
            {
                get;
                set;
            }

            public string IPAddress
            {
                get;
                set;
            }

            public string MACAddress
            {
                get;
                set;
            }

            public string ModelName
            {
                get;
                set;
            }

            public string Manufacturer
            {
                get;
                set;
            }

            public bool IsEnpcEnable
            {
                get;
                set;
            }

            public string UserInput1
            {
                get;
                set;
            }

            public string UserInput2
            {
                get;
                set;
            }

            public string UserInput3
            {
                get;
                set;
            }

            public string UserInput4
            {
                get;
                set;
            }
        }

    }
}
