/*
 * Reads and writes a shared XML parameter file, Config\LinkParams.xml, in the directory of the
 * running program; the pipe exchange in NdSettingPerform works on this same file. Before a
 * request, saveAgent fills the Agent element with connection settings and saveExecute fills the
 * Execute element with the function number, target devices and template data. waitSaveFinish then
 * polls until the file can be opened for writing. After the reply, LoadResult parses the Results
 * element back into NdSettingItem objects and a template outcome. Each public method rebuilds the
 * path itself, and the file must already exist, because none of them creates it.
 */
namespace ElnoVan.Common
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;


    public class NdCommunicationParameter
    {
        /// <summary>
        /// MAC addresses in the file are 12 characters with no separators; GetMACWithColon
        /// reformats only strings of exactly this length.
        /// </summary>
        private const int MACADDR_LENGTH = 12;
        /// <summary>
        /// Relative path, joined to the directory part of the program path in the first
        /// command-line argument.
        /// </summary>
        private const string LinkParamsPath = @"Config\LinkParams.xml";
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Written into the Agent element's host attribute on every saveAgent call, replacing
        /// whatever the file held.
        /// </summary>
        private const string SERVERNAME = "localhost";

        #region function
        /// <summary>
        /// Returns the value attribute of the first element with this tag name anywhere in the
        /// document, or null when there is no such element, because the XmlNodeList indexer yields
        /// null for an index past the end.
        /// </summary>
        private string GetTagValue(XmlDocument doc, string TagName)
        {
            string strValue = null;
            XmlNodeList nodeList = doc.GetElementsByTagName(TagName);
            if (Argument.IsNotNull(nodeList))
            {
                XmlNode node = nodeList[0];
                if (Argument.IsNotNull(node))
                {
                    strValue = node.Attributes["value"].Value;
                }
            }
            return strValue;
        }

        /// <summary>
        /// LinkFunctionから出力された結果を読み込みます。
        /// </summary>
        /// <param name="function">実行機能</param>
        /// <param name="itemList">ネットワーク設定アイテムリスト</param>
        /// <returns>読み込みの成否</returns>
        public bool LoadResult(ref int function, ref List<NdSettingItem> itemList, ref NdSettingPerform.InputTemplateInfo tempResult)
        {
            // When itemList is null the file is not read at all, and true is returned with
            // function and tempResult left unchanged.
            if (Argument.IsNotNull(itemList))
            {
                XmlDocument doc = new XmlDocument();
                try
                {
					// A missing file returns false without logging; a file that exists but fails
					// to load, such as malformed XML, is logged at Info level and also returns
					// false.
					String fullPath = Path.Combine(Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]), LinkParamsPath);
					if (!File.Exists(fullPath))
					{
						return false;
					}
					doc.Load(fullPath);
				}
                catch (Exception e)
                {
                    logger.InfoFormat("[Config] LoadResult Error: {0}", e.Message);
                    return false;
                }

                try
                {
                    // Only the first Results element is read; its direct children are handled by
                    // name and any other child is skipped.
                    XmlNodeList results = doc.GetElementsByTagName("Results");
                    if (Argument.IsNotNull(results))
                    {
                        XmlNode result = results[0];
                        if (Argument.IsNotNull(result))
                        {
                            foreach (XmlNode node1 in result.ChildNodes)
                            {
                                if (node1.Name == "Function")
                                {
                                    string attrib = node1.Attributes["value"].Value;
                                    // Int32.Parse throws on non-numeric text, and the outer catch
                                    // turns that into a false result.
                                    function = Int32.Parse(attrib);
                                }
                                else if (node1.Name == "TargetList")
                                {
                                    // Each child of TargetList becomes one item; ipAddr, macAddr,
                                    // name and result are required, so a child missing any of them
                                    // throws and ends the whole load with false, while items added
                                    // before it stay in itemList.
                                    foreach (XmlNode node2 in node1.ChildNodes)
                                    {
                                        NdSettingItem item = null;
                                        try
                                        {
                                            item = new NdSettingItem();
                                            item.IPAddr = node2.Attributes["ipAddr"].Value;
                                            // A macAddr of any length other than 12 becomes an
                                            // empty string here.
                                            item.MacAddr = GetMACWithColon(node2.Attributes["macAddr"].Value);
                                            item.ModelName = node2.Attributes["name"].Value;
											if (node2.Attributes["sn"] != null)
											{
												item.SerialNum = node2.Attributes["sn"].Value;
											}
											// Bit 2 of AddedDevInfo marks a USB device for
											// saveExecute and GetUniqueInputItemDictKey. Example:
											// ctype "256" has the 0x100 bit set, so AddedDevInfo
											// becomes 6, and 6 & 2 is 2; ctype "0", or a missing
											// or unparsable ctype, leaves 1, and 1 & 2 is 0.
											item.AddedDevInfo = 1;
											int ctype = 0;
											if (node2.Attributes["ctype"] != null && int.TryParse(node2.Attributes["ctype"].Value, out ctype))
											{
												if ((ctype & (int)NdCommunicationParameter.NdCommConnectTypeBit.USB_CONNECT_ENDPOINT) != 0)
												{
													item.AddedDevInfo = 6;
												}
											}
                                            // GetResult maps the numeric code to the enum;
                                            // non-numeric text throws and fails the whole load.
                                            item.Result = this.GetResult(node2.Attributes["result"].Value);
                                            itemList.Add(item);
                                        }
                                        finally
                                        {
                                            // Clears only the local reference; the item stays in
                                            // itemList.
                                            item = null;
                                        }
                                    }
                                }
                                else if(node1.Name == "SettingTemplate")
                                {
                                    // Every SettingTemplate attribute is optional; an absent one
                                    // leaves the matching tempResult property as it was.
                                    if(node1.Attributes.GetNamedItem("mode") != null)
                                    {
                                        try
                                        {
                                            // A non-numeric mode is swallowed here and the
                                            // previous Mode is kept, unlike the other parse
                                            // errors, which fail the load.
                                            tempResult.Mode = Int32.Parse(node1.Attributes["mode"].Value);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    if(node1.Attributes.GetNamedItem("templateID") != null)
                                    {
                                        tempResult.TemplateId = node1.Attributes["templateID"].Value;
                                    }
                                    if(node1.Attributes.GetNamedItem("logID") != null)
                                    {
                                        tempResult.LogId = node1.Attributes["logID"].Value;
                                    }
                                    if(node1.Attributes.GetNamedItem("result") != null)
                                    {
                                        tempResult.Result = GetTemplateResult(node1.Attributes["result"].Value);
                                    }
                                }
                            }                            
                        }
                    }
                }
                catch
                {
                    // Any exception while walking the results, including a missing required
                    // attribute or an unparsable number, ends here.
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Inserts a colon after every two characters, so "001122AABBCC" becomes
        /// "00:11:22:AA:BB:CC"; any other length gives an empty string. saveExecute strips the
        /// colons again when writing.
        /// </summary>
        private string GetMACWithColon(string mac)
		{
			string onlyMac = string.Empty;

			if (mac.Length == MACADDR_LENGTH)
			{
				onlyMac = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", mac.Substring(0, 2), mac.Substring(2, 2), mac.Substring(4, 2), mac.Substring(6, 2), mac.Substring(8, 2), mac.Substring(10, 2));
			}

			return onlyMac;
		}

        /// <summary>
        /// Each file code is one less than the enum value it maps to: -1 gives Cancel (0), 0 gives
        /// CompleteSendIpAuto (1), and so on up to 8, which gives SettingFailureIpManual (9). For
        /// example, "3" yields CommunicationError, whose value is 4. Any other number falls back to
        /// Cancel.
        /// </summary>
        private NdSettingItem.NdSettingResult GetResult(string result)
        {
            NdSettingItem.NdSettingResult res = NdSettingItem.NdSettingResult.Cancel;
            int resultVal = Int32.Parse(result);
            switch (resultVal)
            {
                case -1:
                    res = NdSettingItem.NdSettingResult.Cancel;
                    break;
                case 0:
                    res = NdSettingItem.NdSettingResult.CompleteSendIpAuto;
                    break;
                case 1:
                    res = NdSettingItem.NdSettingResult.CompleteSendIpManual;
                    break;
                case 2:
                    res = NdSettingItem.NdSettingResult.Reset;
                    break;
                case 3:
                    res = NdSettingItem.NdSettingResult.CommunicationError;
                    break;
                case 4:
                    res = NdSettingItem.NdSettingResult.SendFailure;
                    break;
                case 5:
                    res = NdSettingItem.NdSettingResult.CompleteConfirmIpAuto;
                    break;
                case 6:
                    res = NdSettingItem.NdSettingResult.CompleteConfirmIpManual;
                    break;
                case 7:
                    res = NdSettingItem.NdSettingResult.SettingFailureIpAuto;
                    break;
                case 8:
                    res = NdSettingItem.NdSettingResult.SettingFailureIpManual;
                    break;
                default:
                    res = NdSettingItem.NdSettingResult.Cancel;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Here the codes equal the enum values: -2 is Error, -1 is Cancel and 0 is Complete. Any
        /// other number is treated as Cancel, not Error.
        /// </summary>
        private NdSettingPerform.NdSettingTemplateResult GetTemplateResult(string result)
        {
            NdSettingPerform.NdSettingTemplateResult res = NdSettingPerform.NdSettingTemplateResult.Error;
            int resultVal = Int32.Parse(result);
            switch (resultVal)
            {
                case -2:
                    res = NdSettingPerform.NdSettingTemplateResult.Error;
                    break;
                case -1:
                    res = NdSettingPerform.NdSettingTemplateResult.Cancel;
                    break;
                case 0:
                    res = NdSettingPerform.NdSettingTemplateResult.Complete;
                    break;
                default:
                    res = NdSettingPerform.NdSettingTemplateResult.Cancel;
                    break;
            }
            return res;
        }

        /// <summary>
        /// サーバーのパラメータを保存
        /// </summary>
        /// <returns></returns>
        public bool saveAgent()
		{
			// Overwrites the connection attributes of the first Agent element and saves. Returns
			// false if the file is missing, fails to load, or cannot be updated and saved.
			String fullPath = Path.Combine(Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]), LinkParamsPath);
			if (!File.Exists(fullPath))
			{
				return false;
			}

			string secure = "false";
			if (EDAConstants.UseSecuredPort)
			{
				secure = "true";
			}

			String port = EDAConstants.AgentPort.ToString();
			// The stored timeout is EDAAgentCommunicationTimeout times 1000, so a setting of 30 is
			// written as "30000".
			String timeout = (EDAConstants.EDAAgentCommunicationTimeout * 1000).ToString();

			// The USB agent port comes from the OptionSettings singleton and is written as its
			// ToString text.
			string usbport = OptionSettings.GetInstance().UsbSetting.UsbAgentPort.ToString();

			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(fullPath);
			}
			catch
			{
				return false;
			}

			try
			{
				// A file with no Agent element leaves agent null, so the attribute access below
				// throws and the catch returns false.
				XmlNodeList agents = doc.GetElementsByTagName("Agent");
				if (agents != null)
				{
					XmlNode agent = agents[0];
					// Each of the five attributes follows the same pattern: it is appended when
					// absent and overwritten otherwise, so repeated calls leave one copy of each.
					if (agent.Attributes.GetNamedItem("host") == null)
					{
						XmlAttribute hostProp = doc.CreateAttribute("host");
						hostProp.Value = SERVERNAME;
						agent.Attributes.Append(hostProp);
					}
					else
					{
						agent.Attributes["host"].Value = SERVERNAME;
					}

					if (agent.Attributes.GetNamedItem("port") == null)
					{
						XmlAttribute portProp = doc.CreateAttribute("port");
						portProp.Value = port;
						agent.Attributes.Append(portProp);
					}
					else
					{
						agent.Attributes["port"].Value = port;
					}

					if (agent.Attributes.GetNamedItem("secure") == null)
					{
						XmlAttribute secureProp = doc.CreateAttribute("secure");
						secureProp.Value = secure;
						agent.Attributes.Append(secureProp);
					}
					else
					{
						agent.Attributes["secure"].Value = secure;
					}

					if (agent.Attributes.GetNamedItem("timeout") == null)
					{
						XmlAttribute timeoutProp = doc.CreateAttribute("timeout");
						timeoutProp.Value = timeout;
						agent.Attributes.Append(timeoutProp);
					}
					else
					{
						agent.Attributes["timeout"].Value = timeout;
					}

					if (agent.Attributes.GetNamedItem("usbport") == null)
					{
						XmlAttribute usbProp = doc.CreateAttribute("usbport");
						usbProp.Value = usbport;
						agent.Attributes.Append(usbProp);
					}
					else
					{
						agent.Attributes["usbport"].Value = usbport;
					}
				}

				// The whole document is rewritten to the same path, so other elements such as
				// Execute keep their loaded content.
				doc.Save(fullPath);
			}
			catch
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// NICAgerntにNWMonitor.dllを呼び出させるパラメータを保存します。
        /// </summary>
        /// <param name="function">実行機能</param>
        /// <param name="itemList">ネットワーク設定アイテムのリスト</param>
        /// <returns>保存の成功/失敗</returns>
        public bool saveExecute(int function, List<NdSettingItem> itemList, NdSettingPerform.InputTemplateInfo tempInfo)
        {
            // Fills the first Execute element with the request and saves. Returns false if the
            // file is missing, fails to load, or an exception occurs while editing or saving.
            String fullPath = Path.Combine(Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]), LinkParamsPath);
            if (!File.Exists(fullPath))
            {
                return false;
            }
            
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(fullPath);
            }
            catch
            {
                return false;
            }

            try
            {
                // With no Execute element, nothing is edited or saved and the method still returns
                // true.
                XmlNodeList executes = doc.GetElementsByTagName("Execute");
                if (Argument.IsNotNull(executes))
                {
                    XmlNode execute = executes[0];
                    if (Argument.IsNotNull(execute))
                    {
                        foreach (XmlNode node in execute.ChildNodes)
                        {
                            if (node.Name == "Function")
                            {
                                if (node.Attributes.GetNamedItem("value") == null)
                                {
                                    XmlAttribute functionAttr = doc.CreateAttribute("value");
                                    functionAttr.Value = function.ToString();
                                    node.Attributes.Append(functionAttr);
                                }
                                else
                                {
                                    node.Attributes["value"].Value = function.ToString();
                                }

								// autoLogin is "true" only when PassManager.AutoPWManagement
								// equals 1; any other value writes "false".
								String isAuotLogin = "false";
								if (OptionSettings.GetInstance().PassManager.AutoPWManagement == 1)
								{
									isAuotLogin = "true";
								}
								if (node.Attributes.GetNamedItem("autoLogin") == null)
								{
									XmlAttribute autoLoginAtt = doc.CreateAttribute("autoLogin");
									autoLoginAtt.Value = isAuotLogin;
									node.Attributes.Append(autoLoginAtt);
								}
								else
								{
									node.Attributes["autoLogin"].Value = isAuotLogin;
								}

                            }
                            else if (node.Name == "TargetList")
                            {
                                // 子ノードを全削除
                                node.RemoveAll();

                                // RemoveAll drops the old targets, and TargetList's own attributes
                                // too, before new ones are added. With a null itemList the list is
                                // left empty.
                                if(Argument.IsNotNull(itemList))
                                {
                                    foreach (NdSettingItem item in itemList)
                                    {
                                        // Each target becomes an Address element in the namespace
                                        // given here, appended in itemList order.
                                        XmlElement element = doc.CreateElement("Address", "http://www.printvendor.example/VendorNet/Config/Links/1-0");
                                        element.SetAttribute("ipAddr", item.IPAddr);
                                        // Colons are stripped, the reverse of GetMACWithColon, so
                                        // "00:11:22:AA:BB:CC" is written as "001122AABBCC"; a null
                                        // or empty MacAddr is written as an empty string.
                                        element.SetAttribute("macAddr", string.IsNullOrEmpty(item.MacAddr) ? string.Empty : item.MacAddr.Replace(":", string.Empty));
                                        element.SetAttribute("name", item.ModelName);

									// sn is written only for USB items, those with bit 2 of
									// AddedDevInfo set; network items carry no serial.
									if ((item.AddedDevInfo & 2) != 0)
									{
										element.SetAttribute("sn", item.SerialNum);
									}

									element.SetAttribute("unicast", item.Unicast);

									// ctype is 256 for USB items and 0 for the rest. So an item
									// sent with AddedDevInfo 6 comes back from LoadResult as 6,
									// and one sent with 1 comes back as 1.
									if ((item.AddedDevInfo & 2) != 0)
									{
										element.SetAttribute("ctype", ((int)NdCommunicationParameter.NdCommConnectTypeBit.USB_CONNECT_ENDPOINT).ToString());
									}
									else
									{
										element.SetAttribute("ctype", ((int)NdCommunicationParameter.NdCommConnectType.NW_CONNECT).ToString());
									}

								node.AppendChild(element);
                                    }
                                }
                            }
                            else if(node.Name == "SettingTemplate" && tempInfo != null)
                            {
                                // Only mode, templateID and logID are written here; the result
                                // attribute that LoadResult reads is not touched. This branch is
                                // skipped when tempInfo is null.
                                if(node.Attributes.GetNamedItem("mode") == null)
                                {
                                    XmlAttribute funcAttr = doc.CreateAttribute("mode");
                                    funcAttr.Value = tempInfo.Mode.ToString();
                                    node.Attributes.Append(funcAttr);
                                }
                                else
                                {
                                    node.Attributes["mode"].Value = tempInfo.Mode.ToString();
                                }
                                if(node.Attributes.GetNamedItem("templateID") == null)
                                {
                                    XmlAttribute funcAttr = doc.CreateAttribute("templateID");
                                    funcAttr.Value = tempInfo.TemplateId;
                                    node.Attributes.Append(funcAttr);
                                }
                                else
                                {
                                    node.Attributes["templateID"].Value = tempInfo.TemplateId;
                                }
                                if(node.Attributes.GetNamedItem("logID") == null)
                                {
                                    XmlAttribute funcAttr = doc.CreateAttribute("logID");
                                    funcAttr.Value = tempInfo.LogId;
                                    node.Attributes.Append(funcAttr);
                                }
                                else
                                {
                                    node.Attributes["logID"].Value = tempInfo.LogId;
                                }
                                
                            }
                        }
                        // The save happens once, after every child has been processed, and only
                        // when an Execute element was found.
                        doc.Save(fullPath);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存が終了するまでブロックします。
        /// </summary>
        public void waitSaveFinish()
        {
            // Blocks until the file can be opened for writing, trying at most ten times.
            String fullPath = Path.Combine(Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]), LinkParamsPath);
            // Ten tries with a 500 ms sleep before each give a wait of about 5 seconds at most.
            // The method returns silently whether or not the file became writable.
            int i = 10;
            do
            {
                System.Threading.Thread.Sleep(500); // 500ms
                try
                {
                    if (File.Exists(fullPath))
                    {
                        // OpenWrite throws while another handle blocks writing, and the empty
                        // catch turns that into another retry.
                        FileStream fs = File.OpenWrite(fullPath);
                        if (fs != null)
                        {
                            fs.Close();
                            break;
                        }
                    }
                }
                catch
                {
                }

                i--;
            } while (i > 0);
        }
        #endregion

        #region enum
        /// <summary>
        /// Written as ctype for network targets.
        /// </summary>
        public enum NdCommConnectType
        {
            NW_CONNECT = 0
        }

        /// <summary>
        /// The bit LoadResult tests in ctype and saveExecute writes for USB targets; its value is
        /// 256.
        /// </summary>
        public enum NdCommConnectTypeBit
        {
            USB_CONNECT_ENDPOINT = 0x100
        }
        #endregion
    }
}
