/*
 * A console tool that parses leading options (server connection, XSL stylesheet, encryption key)
 * and then runs one named command against a message server through a MessageManager. Commands can
 * locate servers, list, extract, store, flush or watch postboxes, manage network keys, run a
 * round-trip test, show server info, or send maintenance commands and wait for the reply. Argument
 * reading goes through the shared argIdx cursor, so each command consumes its own operands in
 * order after the options. Reply-based commands first start a PostBoxMonitor on a process-specific
 * postbox, then send, then block on a handler's signal. Run's return value is the exit code: 0 for
 * success, 1 or 2 for failure.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

using EPO.Framework;
using EPO.Framework.Console;
using EPO.Framework.Messaging;
using EPO.Framework.Messaging.Clients;
using EPO.Framework.Messaging.Encryption;
using EPO.Framework.Messaging.Commands;
using EPO.Framework.Net;
using EPO.Plugin.StatusTreeHost.Commands;
using EPO.Framework.Objects;
using EPO.Framework.Application;

namespace LorsaNex
{
	/// <summary>
	/// Entry class of the tool; Run holds the whole command dispatch, and the nested classes
	/// support locating, watching and reply handling.
	/// </summary>
	[ShortTypeName("LorsaNex")]
	[System.ComponentModel.Description("EPO Message Command Tool")]
	public class LorsaNex : ConsoleApplication
	{
		/// <summary>
		/// Cursor into Arguments for GetNextArg; Run resets it to 0 before parsing, and every
		/// command reads its operands by advancing it.
		/// </summary>
		private int argIdx = -1;

		/// <summary>
		/// Starts out as a single multicast setting so that LOCATE works without any configuration.
		/// </summary>
		private MessageServicesLocatorSettings[] discoverOn = CreateDefaultDiscoverOn();
		/// <summary>
		/// Discovery endpoints used by LOCATE; LOCATE refuses to run when this is null or empty,
		/// and with a key option it writes the key into every entry.
		/// </summary>
		[Field]
		public MessageServicesLocatorSettings[] DiscoverOn
		{
			get
			{
				return discoverOn;
			}
			set
			{
				discoverOn = value;
			}
		}

		public LorsaNex()
		{
		}

		/// <summary>
		/// Returns the argument at the cursor and advances it; once the cursor reaches the end it
		/// returns "" and does not advance, so commands test for "" to detect a missing operand.
		/// </summary>
		private string GetNextArg()
		{
			object nextCommandLineArg = argIdx < Arguments.Length ? Arguments[argIdx++] : null;

			if(nextCommandLineArg == null)
			{
				return "";
			}
			else
			{
				return nextCommandLineArg.ToString();
			}
		}

		/// <summary>
		/// Writes an XmlDocument to the console, tab-indented, preceded by an XML declaration whose
		/// encoding matches the output writer.
		/// </summary>
		private void OutputXml(XmlDocument doc)
		{
			XmlTextWriter xr = new XmlTextWriter(Console.Out);
			xr.IndentChar = '\t';
			xr.Indentation = 1;
			xr.Formatting = Formatting.Indented;

			// The declaration must name the writer's real encoding; ISO-8859-1 is the fallback
			// when none can be determined.
			string enc = GetXmlEncoding(Output.Out);
			if(enc == null) enc = "ISO-8859-1";
			xr.WriteProcessingInstruction("xml", "version='1.0' encoding='" + enc + "'");
			doc.WriteTo(xr);
		}

		/// <summary>
		/// The settings are built with the port value shown and the framework's default multicast
		/// address.
		/// </summary>
		private static MessageServicesLocatorSettings[] CreateDefaultDiscoverOn()
		{
			return new MessageServicesLocatorSettings[] {
				new MessageServicesLocatorSettings(7472)
				{
					MulticastAddress = MessageServicesLocator.DefaultMulticastAddress
				}
			};

		}

		/// <summary>
		/// Prefers the encoding's WebName, falls back to its EncodingName, and returns null when
		/// the writer has no encoding or both names are empty.
		/// </summary>
		private static string GetXmlEncoding(TextWriter tw)
		{
			if(tw.Encoding == null)
			{
				return null;
			}
			string name = tw.Encoding.WebName;
			if(name == null || name == "")
			{
				name = tw.Encoding.EncodingName;
			}
			if(name == null || name == "")
			{
				return null;
			}
			return name;
		}

		/// <summary>
		/// Returns the pressed key as its ConsoleKey number, not as a character; the confirmation
		/// prompts compare this value.
		/// </summary>
		private static int ReadCharFromConsole()
		{
			return (int)Console.ReadKey(false).Key;
		}

		/// <summary>
		/// Parses options, builds the MessageManager, then switches on the command word; an
		/// ApplicationException anywhere is printed in red and gives exit code 1.
		/// </summary>
		protected override object Run()
		{
			try
			{
				argIdx = 0;
				string connectionString = MessageManager.DefaultConnectionString;
				bool haveConnectionString = false;
				string xmlToHtmlXSL = null;
				// Defaults apply until -k, -kp or -kf replace them; setKey records that one of
				// those was given.
				byte[] connectionEncryptionKey = EPO.Framework.Messaging.Encryption.Configuration.DefaultEncryptionKey;
				bool setKey = false;

				string s = null;
				bool readMore = true;
				// Reads arguments until one is not a recognised option; that argument is left in s
				// and becomes the command word.
				while(readMore)
				{
					s = GetNextArg();
					// A leading slash is treated as a dash and case is ignored, so "/S", "-s" and
					// "-S" are the same option.
					switch(s.Replace("/", "-").ToUpper())
					{
						case "-S":
							if(haveConnectionString)
							{
								throw new ApplicationException("Don't specify multiple connection strings");
							}
							haveConnectionString = true;
							connectionString = GetNextArg();
							break;
						case "-XSL":
							xmlToHtmlXSL = GetNextArg();
							break;
						case "-K":
							if (setKey)
							{
								throw new ApplicationException("Don't specify multiple encryption keys");
							}
							setKey = true;
							connectionEncryptionKey = EPO.Framework.Messaging.Encryption.Configuration.StringToKey(GetNextArg());
							break;

						case "-KP":
							if (setKey)
							{
								throw new ApplicationException("Don't specify multiple encryption keys");
							}
							setKey = true;
							connectionEncryptionKey = EPO.Framework.Messaging.Encryption.Configuration.GenerateKeyFromPassphrase(GetNextArg());
							break;

						// The key file path is expanded first, and the stream is closed as soon as
						// the key has been read.
						case "-KF":
							if (setKey)
							{
								throw new ApplicationException("Don't specify multiple encryption keys");
							}
							setKey = true;
							using (Stream keyStream = new FileStream(EPOApp.ExpandFileName(GetNextArg()), FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								connectionEncryptionKey = EPO.Framework.Messaging.Encryption.Configuration.ReadKeyFromStream(keyStream, null);
							}
							break;

						// Any other word, including "" when no arguments remain, stops option
						// parsing; an empty command then reaches the default case and prints help
						// with exit code 1.
						default:
							readMore = false;
							break;
					}
				}

				// Built before dispatch, so it exists even for commands that never use it.
				MessageManager mm = new MessageManager(connectionString, connectionEncryptionKey);

				// Unlike option parsing, slashes are not rewritten here, which is why the help
				// cases list slash and dash forms separately.
				switch(s.ToUpper())
				{
					// Operands are read until one is empty: "html" switches to a complete HTML
					// document, and any other operand is taken as an invariant-culture line count.
					case "DEBUG":
					{
						int nrDebugLines = 0;
						bool debugHtml = true;
						do
						{
							string dbgLines = GetNextArg().Trim();
							if(dbgLines == null || dbgLines == "") break;
							if(dbgLines.ToUpper() == "HTML") debugHtml = false;
							else nrDebugLines = int.Parse(dbgLines, System.Globalization.CultureInfo.InvariantCulture);
						} while(true);
						string debugHtmlString = mm.GetDebugOutputAsHtml(nrDebugLines);
						// By default the HTML fragment is replayed through OutputToHtmlRedirector
						// with a time header; with "html" it is wrapped in html/body tags and
						// printed as is.
						if(debugHtml)
						{
							Output.WriteLine("Time: {0}", DateTime.Now.ToLongTimeString());
							OutputToHtmlRedirector.Replay(debugHtmlString);
						}
						else
						{
							Output.WriteLine(OutputToHtmlRedirector.AddHtmlAndBody(debugHtmlString));
						}
						return 0;
					}
					// Saves the key given by -k, -kp or -kf as the central "NetworkKey" setting; a
					// server option is rejected because the key is meant for the central setting
					// only.
					case "SETNETWORKKEY":
					{
						if(haveConnectionString)
						{
							throw new ApplicationException("Don't specify -s when setting the network key");
						}
						if(!setKey) throw new ApplicationException("You should specify a key in the options");
						string hexKey;
						// A key that means no encryption is stored as the text "none"; any other
						// key is serialized with a device label and stored as Base64.
						if(EPO.Framework.Messaging.Encryption.Configuration.IsUnEncryptedKey(connectionEncryptionKey))
						{
							hexKey = "none";
						}
						else
						{
							MemoryStream ms = new MemoryStream();
							EPO.Framework.Messaging.Encryption.Configuration.WriteKeyToStream(ms, "Networkkey for: " + EPOApp.DeviceName, connectionEncryptionKey);
							ms.Position = 0;
							hexKey = Convert.ToBase64String(ms.ToArray());
						}
						EPOApp.StoreCentralSettings("NetworkKey", hexKey);
						Output.WriteLine("New network key stored!");
						return 0;
					}

					// Writes the key from the options into a new file, replacing any file with the
					// same name; the filename is required and is expanded before use.
					case "CREATENETWORKKEYFILE":
					{
						if(haveConnectionString) throw new ApplicationException("Don't specify -s when generating a network key file");
						if(!setKey) throw new ApplicationException("You should specify a key in the options");


						string fn = GetNextArg();
						if(fn == null || fn == "") throw new ApplicationException("You should specify a filename");
						fn = EPOApp.ExpandFileName(fn);

						using(Stream keyStream = new FileStream(fn, FileMode.Create, FileAccess.Write, FileShare.None))
						{
							EPO.Framework.Messaging.Encryption.Configuration.WriteKeyToStream(keyStream, null, connectionEncryptionKey);
						}

						Output.WriteLine("Network key stored in file: {0}", fn);
						return 0;
					}

					// Discovers servers through the DiscoverOn settings; the optional "xml"
					// operand chooses an XML document instead of console lines.
					case "LOCATE":
					{
						if(haveConnectionString)
						{
							throw new ApplicationException("Don't specify -s when locating servers");
						}
						if(DiscoverOn == null || DiscoverOn.Length == 0)
						{
							throw new ApplicationException("No DiscoverOn settings, review LorsaNex.exe.config");
						}

						// Any operand other than "xml", including none, selects line output.
						bool lines = GetNextArg().ToUpper().Trim() != "XML";


						XmlDocument doc = null;
						if(!lines)
						{
							doc = new XmlDocument();
							if(xmlToHtmlXSL != null)
							{
								string reference = "type='text/xsl' href='" + xmlToHtmlXSL + "'";
								doc.AppendChild(doc.CreateProcessingInstruction("xml-stylesheet", reference));
							}

							XmlElement serversNode = doc.CreateElement("servers");
							doc.AppendChild(serversNode);
							// Timestamps use the universal "u" format in UTC so the XML does not
							// depend on the local culture.
							serversNode.SetAttribute("timestamp", DateTime.Now.ToUniversalTime().ToString("u", System.Globalization.CultureInfo.InvariantCulture)); 
						}
						else
						{
							Output.WriteLine("Locating servers...");
						}

						// Only an explicit key option overrides the encryption keys held in the
						// discovery settings.
						if(setKey)
						{
							foreach(MessageServicesLocatorSettings ml in DiscoverOn)
							{
								ml.EncryptionKeyAsBytes = connectionEncryptionKey;
							}
						}

						// Disposing the Locator disposes every underlying locator once discovery
						// ends.
						using(Locator locator = new Locator(doc, DiscoverOn))
						{
							// Sends at most two discovery requests with a 1.5 second wait after
							// each, so a run takes about 3 seconds; a signalled QuitWaitHandle
							// ends it early.
							for(int i = 0; i < 2; i++)
							{
								locator.SendRequest();
								if(QuitWaitHandle.WaitOne(1500, false)) break;
							}
						}
						if(!lines)
						{
							OutputXml(doc);
						}
						else
						{
							Output.WriteLine("Finished locating");
						}
						return 0;
					}

					// Lists every postbox with its message count, as numbered console lines or as
					// a "list" XML document carrying the server and a UTC timestamp.
					case "LIST":
					{
						bool lines = GetNextArg().ToUpper().Trim() != "XML";

						XmlDocument doc = null;
						XmlElement listElement = null;
						if(!lines)
						{
							doc = new XmlDocument();
							if(xmlToHtmlXSL != null)
							{
								string reference = "type='text/xsl' href='" + xmlToHtmlXSL + "'";
								doc.AppendChild(doc.CreateProcessingInstruction("xml-stylesheet", reference));
							}

							listElement = doc.CreateElement("list");
							doc.AppendChild(listElement);
							listElement.SetAttribute("server", connectionString);
							listElement.SetAttribute("timestamp", DateTime.Now.ToUniversalTime().ToString("u", System.Globalization.CultureInfo.InvariantCulture)); 
						}
						else
						{
							Output.WriteLine("Time: {0}", DateTime.Now.ToLongTimeString());
						}
						int nr = 0;
						PostBoxListResult[] ls = mm.ListPostBoxes();
						for(int i = 0; i < ls.Length; i++)
						{
							PostBoxListResult pb = ls[i];
							if(!lines)
							{
								XmlElement el = doc.CreateElement("postbox");
								listElement.AppendChild(el);
								el.SetAttribute("count", pb.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
								el.InnerText = pb.Name;
							}
							else
							{
								// Empty postboxes are drawn in dark gray; the format prints the
								// count before the name, for example "PB 3: 12 Inbox".
								if(pb.Count == 0)
								{
									using(new UsingForeColor(ConsoleColor.DarkGray))
									{
										Output.WriteLine("PB {0}: {2} {1}", nr, pb.Name, pb.Count);
									}
								}
								else
								{
									Output.WriteLine("PB {0}: {2} {1}", nr, pb.Name, pb.Count);
								}
							}
							nr++;
						}

						if(!lines)
						{
							OutputXml(doc);
						}
						else
						{
							Output.WriteLine("---");
						}
						return 0;
					}

					// Takes one message from a valid postbox and prints it after an XML
					// declaration; when the postbox is empty it prints an XML comment instead.
					case "EXTRACT":
					{
						string pbName = GetNextArg();
						PostBoxName.ThrowIfNotValid(pbName);

						Message msg = mm.Extract(pbName);

						if(msg == null)
						{
							Output.WriteLine("<!-- no message -->");
						}
						else
						{
							string enc = GetXmlEncoding(Output.Out);
							if(enc == null) enc = "ISO-8859-1";

							Output.WriteLine("<?{0} {1}?>", "xml", "version='1.0' encoding='" + enc + "'");

							Output.WriteLine(msg);
						}
						return 0;
					}

					// Empties a single postbox; a "/Y" operand before the name skips the
					// confirmation prompt.
					case "FLUSH!":
					{
						string pbName = GetNextArg();
						bool flushYes = false;
						if(string.Compare(pbName, "/Y", true) == 0)
						{
							flushYes = true;
							pbName = GetNextArg();
						}

						PostBoxName.ThrowIfNotValid(pbName);

						if(!flushYes)
						{
							using(new UsingForeColor(ConsoleColor.Green))
							{
								Output.Write("Are you sure you wish to flush postbox {0} (y/n)? ", pbName);
							}
							try
							{
								// Waits for a recognised key: the first check returns exit code 1,
								// a Y answer flushes, an N answer returns 1, and every other key
								// is ignored.
								do
								{
									int readChar = ReadCharFromConsole();
									if(readChar < 0 || readChar == 0x1A)
									{
										return 1;
									}
									else if(readChar == 'y' || readChar == 'Y')
									{
										flushYes = true;
										break;
									}
									else if(readChar == 'n' || readChar == 'N')
									{
										return 1;
									}
								} while(true);
							}
							finally
							{
								// Ends the prompt line on every exit path, including the early
								// returns.
								Output.WriteLine();
							}
						}
						Output.WriteLine("Flushing {0}", pbName);
						mm.Flush(pbName);
						return 0;
					}

					// Offers to flush every postbox that holds messages; with "/Y" all of them are
					// flushed without prompting, and any further operand is an error.
					case "FLUSHALL!":
					{
						s = GetNextArg();
						bool doConfirm = false;
						if(string.Compare(s, "/Y", true) == 0)
						{
							doConfirm = true;
							s = GetNextArg();
						}
						if(s != "")
						{
							throw new ApplicationException("No more arguments expected to flushall!");
						}

						bool itemIndicator = true;
						PostBoxListResult[] ls = mm.ListPostBoxes();
						for(int i = 0; i < ls.Length; i++)
						{
							PostBoxListResult pb = ls[i];
							// Postboxes that are already empty are neither offered nor flushed.
							if(pb.Count == 0) continue;
							string pbName = pb.Name;

							bool flushYes = doConfirm;
							if(!flushYes)
							{
								if(itemIndicator)
								{
									using(new UsingForeColor(ConsoleColor.Green))
									{
										Output.WriteLine("Please confirm flush action per postbos");
									}
									itemIndicator = false;
								}

								Output.Write("{0} {1}", pbName, pb.Count);
								using(new UsingForeColor(ConsoleColor.Green))
								{
									Output.Write(" (y/n/a)? ");
								}
								try
								{
									do
									{
										int readChar = ReadCharFromConsole();
										if(readChar < 0 || readChar == 0x1A)
										{
											return 1;
										}
										else if(readChar == 'y' || readChar == 'Y')
										{
											flushYes = true;
											break;
										}
										else if(readChar == 'n' || readChar == 'N')
										{
											flushYes = false;
											break;
										}
										else if(readChar == 'a' || readChar == 'A')
										{
											// The A answer flushes this postbox and turns
											// doConfirm on, so every later non-empty postbox is
											// flushed without prompting.
											doConfirm = true;
											flushYes = true;
											break;
										}
									} while(true);
								}
								finally
								{
									Output.WriteLine();
								}
							}
							// doConfirm is checked again because an earlier A answer can set it
							// during the loop.
							if(flushYes || doConfirm)
							{
								Output.WriteLine("Flushing {0}", pbName);
								mm.Flush(pbName);
							}
						}
						return 0;
					}

					// Registers a watcher that reports new messages on the postbox; watching lasts
					// until Enter is pressed, and a false return from BeginWatchPostBox ends with
					// exit code 1.
					case "WATCH":
					{
						string pbName = GetNextArg();
						PostBoxName.ThrowIfNotValid(pbName);
						Output.WriteLine("Watching {0}", pbName);

						if(!mm.BeginWatchPostBox(pbName, new PostBoxWatcher()))
						{
							Output.WriteLine("Watching not supported");
							return 1;
						}

						Output.WriteLine("Press return to exit");

						Console.ReadLine();

						return 0;
					}

					// Drains a postbox, streaming each message as raw XML inside a "list" element,
					// bracketed by start and end comments and a closing count.
					case "EXTRACTALL":
					{
						string pbName = GetNextArg();
						PostBoxName.ThrowIfNotValid(pbName);

						XmlTextWriter doc = new XmlTextWriter(Output.Out);
						doc.Indentation = 1;
						doc.IndentChar = '\t';
						doc.Formatting = Formatting.Indented;
						try
						{
							string enc = GetXmlEncoding(Output.Out);
							if(enc == null) enc = "ISO-8859-1";
							doc.WriteProcessingInstruction("xml", "version='1.0' encoding='" + enc + "'");

							if(xmlToHtmlXSL != null)
							{
								string reference = "type='text/xsl' href='" + xmlToHtmlXSL + "'";
								doc.WriteProcessingInstruction("xml-stylesheet", reference);
							}

							doc.WriteStartElement("list");
							doc.WriteAttributeString("server", connectionString);
							doc.WriteAttributeString("timestamp", DateTime.Now.ToUniversalTime().ToString("u", System.Globalization.CultureInfo.InvariantCulture)); 

							// The space and the raw newline indentation lay the raw message
							// fragments out readably inside the element.
							doc.WriteString(" ");
							doc.WriteRaw(Environment.NewLine + "   ");
							doc.WriteComment(string.Format(" extract starts at {0} ", DateTime.Now.ToUniversalTime().ToString("u", System.Globalization.CultureInfo.InvariantCulture)));

							int nr = 0;
							// Extracts until the postbox yields null; with three messages waiting,
							// nr ends at 3 and the closing comment reads " 3 messages ".
							for(;;)
							{
								Message msg = mm.Extract(pbName);

								if(msg == null)
								{
									break;
								}
								doc.WriteRaw(Environment.NewLine + "   ");
								doc.WriteRaw(msg.ToString().Trim());
								nr++;
							}
							doc.WriteRaw(Environment.NewLine + "   ");
							doc.WriteComment(string.Format(" extract ends at {0} ", DateTime.Now.ToUniversalTime().ToString("u", System.Globalization.CultureInfo.InvariantCulture)));
							doc.WriteRaw(Environment.NewLine + "   ");
							if(nr == 0)
							{
								doc.WriteComment(" no message ");
							}
							else
							{
								doc.WriteComment(string.Format(" {0} messages ", nr));
							}

							doc.WriteRaw(Environment.NewLine);
							doc.WriteEndElement();
						}
						finally
						{
							// Flushing in finally writes whatever was produced even if an
							// extraction throws partway through.
							doc.Flush();
						}
						return 0;
					}

					// Reads one XML document from standard input up to end of input and either
					// stores it in the named postbox or, when no name is given, sends it.
					case "STORE":
					{
						string pbName = GetNextArg();

						if(pbName == "")
						{
							pbName = null;
						}
						else
						{
							PostBoxName.ThrowIfNotValid(pbName);
						}

						using(new UsingForeColor(ConsoleColor.Green))
						{
							Output.WriteLine("Fetching the message from the standard input (type the message and press CTRL-Z)");
						}
						XmlDocument doc = new XmlDocument();
						// A null resolver keeps the loader from fetching external resources
						// referenced by the input.
						doc.XmlResolver = null;
						doc.Load(Console.In);

						// Only the root element becomes the message; the XML declaration and
						// anything outside the root are dropped.
						Message msg = new Message(doc.DocumentElement.OuterXml);
						if(pbName == null)
						{
							mm.SendMessage(msg);
						}
						else
						{
							mm.Store(msg, pbName);
						}
						return 0;
					}

					// Loads a file whose root element holds one message per child element and
					// submits them in batches; with no postbox name they are sent, otherwise
					// stored in that postbox.
					case "STORELIST":
					{
						string fn = GetNextArg();
						string pbName = GetNextArg();

						if(pbName == "")
						{
							pbName = null;
						}
						else
						{
							PostBoxName.ThrowIfNotValid(pbName);
						}

						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load(fn);

						int idx = 0;
						// Batch buffer of 20: 45 child elements go out as batches of 20, 20 and
						// then a final 5.
						Message[] msgs = new Message[20];
						foreach(XmlNode nd in doc.DocumentElement.ChildNodes)
						{
							XmlElement el = nd as XmlElement;
							// Text, comments and other non-element children are skipped.
							if(el == null)
							{
								continue;
							}

							msgs[idx++] = new Message(el.OuterXml);

							// Until the buffer is full, elements are only collected.
							if(idx < msgs.Length)
							{
								continue;
							}
							Message[] batch = new Message[idx];
							Array.Copy(msgs, batch, batch.Length);
							int nrSent = 0;
							bool[] err = new bool[idx];
							if(pbName == null)
							{
								mm.SendMultiple(batch, out nrSent, err);
							}
							else
							{
								mm.StoreMultiple(batch, pbName, out nrSent, err);
							}
							// Resetting idx lets the same buffer fill the next batch.
							idx = 0;
						}

						// Sends the partly filled last batch; when the count is an exact multiple
						// of 20 idx is 0 here and nothing more is sent.
						if(idx > 0)
						{
							Message[] batch = new Message[idx];
							Array.Copy(msgs, batch, batch.Length);
							int nrSent = 0;
							bool[] err = new bool[idx];
							if(pbName == null)
							{
								mm.SendMultiple(batch, out nrSent, err);
							}
							else
							{
								mm.StoreMultiple(batch, pbName, out nrSent, err);
							}
						}
						return 0;
					}

					case "INMAINTENANCE":
					{
						return Maintenance(true, mm);
					}

					case "OUTOFMAINTENANCE":
					{
						return Maintenance(false, mm);
					}
					case "ISMAINTENANCE":
					{
						return IsMaintenance(mm);
					}
					case "UNUSEDKEYS":
					{
						return GetUnusedKeys(mm);
					}


					case "REFRESHDB":
					{
						return RefreshFromDatabase(mm);
					}

					// Maps a resolve name to a postbox on the server; the postbox name derived
					// from the resolve name and the target postbox must both be valid.
					case "REGISTERRESOLVE":
					{
						string resolveId = GetNextArg();
						string resolvePostBoxName = GetNextArg();

						PostBoxName.ThrowIfNotValid(PostBoxName.ResolvePostBox(resolveId));
						PostBoxName.ThrowIfNotValid(resolvePostBoxName);

						mm.RegisterResolve(resolveId, resolvePostBoxName);
						return 0;
					}

					// Every 10 seconds sends a message that travels to the target device and back
					// into a postbox of this process, where the handler prints the delays.
					case "ROUNDTRIPTEST":
					{
						if(haveConnectionString)
						{
							throw new ApplicationException("Don't specify a connection string for roundtriptesting");
						}

						string target = GetNextArg();
						if(target == "")
						{
							throw new ApplicationException("You should give a destination for the roundtriptest");
						}

						string strPriority = GetNextArg();
						Message.PriorityLevel prio = Message.PriorityLevel.Normal;

						if(strPriority != "")
						{
							prio = (Message.PriorityLevel)Enum.Parse(typeof(Message.PriorityLevel), strPriority, true);
						}

						string strNum = GetNextArg();
						// -1 means no limit; otherwise the count is decremented after each send,
						// so a count of 3 sends 4 messages and 0 sends one.
						int its = -1;
						if(strNum != "")
						{
							its = int.Parse(strNum, System.Globalization.CultureInfo.InvariantCulture);
						}

						ServerInfo info = mm.GetInfo();
						string myName = EPOApp.DeviceName;
						// The server's own device name is preferred over the local one, because
						// the return leg resolves to that name.
						if(info != null && info.DeviceName != null && info.DeviceName != "")
						{
							myName = info.DeviceName;
						}
						if(string.Compare(target, myName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						{
							throw new ApplicationException("You should do a roundtriptest between different servers");
						}


						if(its < 0)
						{
							using(new UsingForeColor(ConsoleColor.Green))
							{
								Output.WriteLine("(Press CTRL-BREAK to abort)");
							}
						}

						// The monitor is set up and started before any message is sent so that
						// replies can be received.
						using(PostBoxMonitor pbMonitor = new PostBoxMonitor())
						{
							// The process id keeps the reply postbox separate from other instances
							// running at the same time.
							string postBoxName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "LorsaNex/RoundTripTest/{0}", System.Diagnostics.Process.GetCurrentProcess().Id);
							pbMonitor.Setup(postBoxName, null, new RoundTripPostBoxHandler());
							pbMonitor.Start();
							// A 1.5 second pause lets the monitor start before the first send.
							Thread.Sleep(500 * 3);

							for(;;)
							{
								RoundTripTestMessageData data = new RoundTripTestMessageData();
								Message msg = new Message();
								msg.SetData(data);
								msg.ExpireTimeout = TimeSpan.FromMinutes(5);
								msg.To.PostBox = postBoxName;
								// Two transits in order: first to the target, then back to this
								// device.
								msg.To.Add(new ResolveTransit(target));
								msg.To.Add(new ResolveTransit(myName));
								msg.Priority = prio;

								Console.WriteLine("{0}\tSending\t{1}", DateTime.Now.ToShortTimeString(), prio);
								mm.SendMessage(msg);

								if(its >= 0)
								{
									if(--its < 0) return 0;
								}

								Thread.Sleep(10 * 1000);
							}
						}
					}

					// Prints server identity, clock and connection-route details; the only
					// accepted detail level is "routes", which adds per-route availability.
					case "INFO":
					{
						string levels = GetNextArg();

						bool doRoutes = false;
						switch(levels.ToUpper(System.Globalization.CultureInfo.InvariantCulture))
						{
							case "":
								break;
							case "ROUTES":
								doRoutes = true;
								break;
							default:
								throw new ApplicationException(string.Format("Unknown detail level {0}", levels));
						}

						mm.GetInfo();
						// Connects a separate client because the local and remote source addresses
						// are read from the client object.
						IClient client = ClientProviders.ConnectTo(connectionString, connectionEncryptionKey);

						ServerInfo svc = client.GetInfo();

						if(svc == null)
						{
							Output.WriteLine("No server info available");
						}
						else
						{
							string deviceName = svc.DeviceName;
							if(deviceName == null) deviceName = "(not known)";
							Output.WriteLine("Device name:           {0}", deviceName);
							Output.WriteLine("EPOMsgSvc version:     {0}", svc.Version);
							Output.WriteLine("SettingsManager known: {0}", svc.SettingsManagerKnown);
							Output.WriteLine("SettingsManager key:   {0}", svc.SettingsManagersKey);

							Output.WriteLine("Local time (utc):      {0} {1}", svc.UtcLocalTime.ToShortDateString(), svc.UtcLocalTime.ToLongTimeString());
							Output.WriteLine("Server time (utc):     {0} {1}", svc.UtcServerTime.ToShortDateString(), svc.UtcServerTime.ToLongTimeString());

							Output.WriteLine("Local device name:     {0}", EPOApp.DeviceName);
							string localSource = client.LocalSource;
							string remoteSource = client.RemoteSource;
							string svcLocalSource = svc.QuerySource;
							string svcRemoteSource = svc.QueryDestination;

							if(localSource == null) localSource = "(not known)";
							if(remoteSource == null) remoteSource = "(not known)";
							if(svcLocalSource == null) svcLocalSource = "(not known)";
							if(svcRemoteSource == null) svcRemoteSource = "(not known)";

							Output.WriteLine("Route from {0} to {1} using {2}", EPOApp.DeviceName, deviceName, connectionString);
							// When the client's and the server's views of an address agree, one
							// line is printed; otherwise both are printed with internal and
							// external labels.
							if(object.Equals(localSource, svcLocalSource))
							{
								Output.WriteLine("  local:              {0}", svcLocalSource);
							}
							else
							{
								Output.WriteLine("  local (internal):   {0}", localSource);
								Output.WriteLine("  local (external):   {0}", svcLocalSource);
							}
							if(object.Equals(remoteSource, svcRemoteSource))
							{
								Output.WriteLine("  remote:             {0}", remoteSource);
							}
							else
							{
								Output.WriteLine("  remote (external):  {0}", remoteSource);
								Output.WriteLine("  remote (internal):  {0}", svcRemoteSource);
							}

							if(doRoutes)
							{
								Output.WriteLine();
								Output.WriteLine("\"Live\" route availability:");

								if(svc.AvailableRoutes == null || svc.UnavailableRoutes == null)
								{
									using(new UsingForeColor(ConsoleColor.Red))
									{
										Output.WriteLine("  (no information provided)");
									}
								}
								else
								{
									ArrayList r = new ArrayList(svc.AvailableRoutes);
									r.Sort();
									using(new UsingForeColor(ConsoleColor.Green))
									{
										foreach(ServerRouteInfo ri in r)
										{
											Output.WriteLine("  Route {0} available", ri.ToString());
										}
									}
									r = new ArrayList(svc.UnavailableRoutes);
									r.Sort();
									using(new UsingForeColor(ConsoleColor.Red))
									{
										foreach(ServerRouteInfo ri in r)
										{
											Output.WriteLine("  Route {0} unavailable", ri.ToString());
										}
									}
									Output.WriteLine("  (unlisted routes have a unkown status)");
								}
							}

							Output.WriteLine();
							Output.WriteLine("\"Live\" device availability:");
							if(svc.ReachableDevices == null && svc.ReachableByDevices == null)
							{
								Output.WriteLine("  (no information provided)");
							}
							else
							{
								// Merges the two device lists into one sorted union; a device in
								// both is green, only reachable by us is yellow, only able to
								// reach us is red.
								ArrayList rd = new ArrayList();
								if(svc.ReachableDevices != null) rd.AddRange(svc.ReachableDevices);
								ArrayList rb = new ArrayList();
								if(svc.ReachableByDevices != null) rb.AddRange(svc.ReachableByDevices);
								ArrayList unified = new ArrayList(rd);
								foreach(string d in rb)
								{
									if(!unified.Contains(d))
									{
										unified.Add(d);
									}
								}
								unified.Sort();

								foreach(string d in unified)
								{
									bool aReachD = rd.Contains(d);
									bool aReachB = rb.Contains(d);
									if(aReachD && aReachB)
									{
										using(new UsingForeColor(ConsoleColor.Green))
										{
											Output.WriteLine("  Device {0} fully reachable", d);
										}
									}
									else if(aReachD)
									{
										using(new UsingForeColor(ConsoleColor.Yellow))
										{
											Output.WriteLine("  Device {0} is reachable, no reverse route available", d);
										}
									}
									else if(aReachB)
									{
										using(new UsingForeColor(ConsoleColor.Red))
										{
											Output.WriteLine("  Device {0} can only reach us, we have no route to it", d);
										}
									}
								}
								Output.WriteLine("  {0} listed (unlisted devices might not be reachable)", unified.Count);
							}
						}
						return 0;
					}

					case "HELP":
					case "/HELP":
					case "-HELP":
					case "H":
					case "/H":
					case "-H":
					case "?":
					case "/?":
					case "-?":
					{
						ShowHelp();
						return 0;
					}

					default:
						ShowHelp();
						return 1;
				}
			}
			catch(ApplicationException aex)
			{
				// Only ApplicationException is handled here; any other exception leaves Run
				// unhandled.
				using(new UsingForeColor(ConsoleColor.Red))
				{
					Output.WriteLine(aex.Message);
				}
				return 1;
			}
		}

		/// <summary>
		/// Asks the server command postbox for data keys missing from every tree, waits up to 120
		/// seconds for the reply, and prints them; returns 0 when keys are listed and 1 on timeout,
		/// error, or an empty result.
		/// </summary>
		private object GetUnusedKeys(MessageManager manager)
		{
			try
			{
				ServerInfo si = manager.GetInfo();


				GetDataKeysNotUsedInTreeCommand ms = new GetDataKeysNotUsedInTreeCommand();

				using(PostBoxMonitor pbMonitor = new PostBoxMonitor())
				{
					// Replies come back to a postbox named with the process id on this device, as
					// the return route built below says.
					string postBoxName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "LorsaNex/MaintainanceResult/{0}", System.Diagnostics.Process.GetCurrentProcess().Id);
					ms.RequestId = System.Guid.NewGuid().ToString();
					ms.ReturnRoute = new MessageRoute();
					ms.ReturnRoute.PostBox = postBoxName;
					ms.ReturnRoute.Add(new ResolveTransit(EPOApp.DeviceName));
					// The addressing that CreateMessage sets is cleared and replaced by the
					// resolved "ServerCommands" postbox.
					Message ma = ms.CreateMessage("ServerCommands", "EPOServerSvc", TimeSpan.FromMinutes(1));
					ma.To.Clear();
					ma.To.PostBox = PostBoxName.ResolvePostBox("ServerCommands");

					MaintainanceResponsePostBoxHandler h = new MaintainanceResponsePostBoxHandler(ms.RequestId);

					pbMonitor.Setup(postBoxName, null, h);
					// The monitor starts before SendMessage so a quick reply is not lost.
					pbMonitor.Start();
					manager.SendMessage(ma);

					Output.WriteLine("Waiting for response...");
					// On timeout the command ends with exit code 1 without printing an error.
					if(!h.WaitForResponse(TimeSpan.FromSeconds(120)))
					{
						return 1;
					}

					GetDataKeysNotUsedInTreeResponseMessage keys = h.GetKeysResponse();

					if (keys.Keys == null || keys.Keys.Length == 0)
					{ 
						Output.WriteLine("All data is present in a tree");
						return 1;
					}

					Output.WriteLine("Keys not present is any tree:");
					foreach (string key in keys.Keys)
					{ 
						Output.WriteLine(key);
					}
					
					return 0;
				}
				
			}
			catch(Exception e)
			{
				// Errors are logged rather than printed, and the exit code is 1.
				EPOApp.LogE("error: {0}", e.Message);
				return 1;
			}
		}
		/// <summary>
		/// Asks whether nodes are in maintenance; exit code 0 means not in maintenance, 1 means in
		/// maintenance or failure, and 2 means the server found invalid nodes.
		/// </summary>
		private object IsMaintenance(MessageManager manager)
		{
			try
			{
				ServerInfo si = manager.GetInfo();


				IsMaintenanceMessage ms = new IsMaintenanceMessage();
				
				string nextarg = GetNextArg();

				string groupid = null;

				// An existing file supplies one node per line; otherwise the operand itself is the
				// single node.
				if (File.Exists(nextarg))
				{
					ms.Nodes = File.ReadAllLines(nextarg);
				}
				else
				{
					ms.Nodes = new string[1] { nextarg };
				}
                
				// The group id is the first node; an empty file leaves Nodes empty and indexing it
				// throws, which the catch turns into exit code 1.
				groupid = ms.Nodes[0];

				ms.GroupID = groupid;
                using(PostBoxMonitor pbMonitor = new PostBoxMonitor())
				{
					string postBoxName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "LorsaNex/MaintainanceResult/{0}", System.Diagnostics.Process.GetCurrentProcess().Id);
					ms.RequestId = System.Guid.NewGuid().ToString();
					ms.ReturnRoute = new MessageRoute();
					ms.ReturnRoute.PostBox = postBoxName;
					ms.ReturnRoute.Add(new ResolveTransit(EPOApp.DeviceName));
					Message ma = ms.CreateMessage("ServerCommands", "EPOServerSvc", TimeSpan.FromMinutes(1));
					ma.To.Clear();
					ma.To.PostBox = PostBoxName.ResolvePostBox("ServerCommands");

					MaintainanceResponsePostBoxHandler h = new MaintainanceResponsePostBoxHandler(ms.RequestId);

					pbMonitor.Setup(postBoxName, null, h);
					pbMonitor.Start();
					manager.SendMessage(ma);

					Output.WriteLine("Waiting for response...");
					if(!h.WaitForResponse(TimeSpan.FromSeconds(120)))
					{
						return 1;
					}

					IsInMaintenanceResponseMessage rMessage = h.GetIsInResponse();

					// Invalid nodes are checked before the status, so 2 takes precedence over the
					// maintenance status.
					if (!rMessage.AllNodesValid)
					{ 
						return 2;                    
					}
					
					if(rMessage.Status)
					{
						return 1;

					}
					return 0;
				}
				
			}
			catch(Exception e)
			{
				EPOApp.LogE("error: {0}", e.Message);
				return 1;
			}
		}

		/// <summary>
		/// Puts nodes into or out of maintenance, depending on isIn, by the same request-and-wait
		/// pattern; returns 0 on success, 1 on failure or timeout, and 2 when the server finds
		/// invalid nodes.
		/// </summary>
		private int Maintenance(bool isIn, MessageManager manager)
		{
			try
			{
				ServerInfo si = manager.GetInfo();


				MaintenanceMessage ms = new MaintenanceMessage();
				
				string nextarg = GetNextArg() ;

				string groupid = null;

				// Node input works as in IsMaintenance: an existing file gives one node per line,
				// and otherwise the operand is the node.
				if (File.Exists(nextarg))
				{
					ms.Nodes = File.ReadAllLines(nextarg);
				}
				else
				{
					ms.Nodes = new string[1] { nextarg };
				}

				groupid = ms.Nodes[0];

				ms.IsIn = isIn;
				ms.GroupID = groupid;
				using(PostBoxMonitor pbMonitor = new PostBoxMonitor())
				{
					string postBoxName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "LorsaNex/MaintainanceResult/{0}", System.Diagnostics.Process.GetCurrentProcess().Id);
					ms.RequestId = System.Guid.NewGuid().ToString();
					ms.ReturnRoute = new MessageRoute();
					ms.ReturnRoute.PostBox = postBoxName;
					ms.ReturnRoute.Add(new ResolveTransit(EPOApp.DeviceName));
					Message ma = ms.CreateMessage("ServerCommands", "EPOServerSvc", TimeSpan.FromMinutes(1));
					ma.To.Clear();
					ma.To.PostBox = PostBoxName.ResolvePostBox("ServerCommands");

					MaintainanceResponsePostBoxHandler h = new MaintainanceResponsePostBoxHandler(ms.RequestId);

					pbMonitor.Setup(postBoxName, null, h);
					pbMonitor.Start();
					manager.SendMessage(ma);

					Output.WriteLine("Waiting for response...");
					if(!h.WaitForResponse(TimeSpan.FromSeconds(120)))
					{
						return 1;
					}

					MaintenanceResponseMessage rMessage = h.GetResponse();

					// Node validity is checked before the success flag.
					if (!rMessage.AllNodesValid)
					{ 
						return 2;                    
					}
					
					if(!rMessage.Success)
					{
						return 1;

					}
					return 0;
				}
				
			}
			catch(Exception e)
			{
				EPOApp.LogE("error: {0}", e.Message);
				return 1;
			}
		}

		/// <summary>
		/// Sends a refresh command to the server command postbox and returns 0 at once; no reply is
		/// awaited.
		/// </summary>
		private int RefreshFromDatabase(MessageManager manager)
		{
			RefreshFromDatabaseCommand command = new RefreshFromDatabaseCommand();
			Message ma = command.CreateMessage("ServerCommands", "EPOServerSvc", TimeSpan.FromMinutes(1));
			ma.To.Clear();
			ma.To.PostBox = PostBoxName.ResolvePostBox("ServerCommands");

			manager.SendMessage(ma);

			return 0;
		}

		/// <summary>
		/// Runs discovery over several settings and collects the answers, writing them either into
		/// an XML document or to the console.
		/// </summary>
		private class Locator : IDisposable
		{
			/// <summary>
			/// Forwards each located service from the framework locator to the owning Locator,
			/// after the base class has handled it.
			/// </summary>
			class RealLocator : MessageServicesLocator
			{
				private Locator locator;
				public RealLocator(Locator locator, MessageServicesLocatorSettings settings) : base(settings)
				{
					this.locator = locator;
				}

				protected override void OnServiceLocated(IPAddress address, string deviceName, string connectionString)
				{
					base.OnServiceLocated(address, deviceName, connectionString);
					locator.OnServiceLocated(address, deviceName, connectionString);
				}
			}

			private XmlDocument document;

			/// <summary>
			/// Keys of services already reported, so repeated answers to the second request are
			/// ignored.
			/// </summary>
			ArrayList discovered = new ArrayList();

			ArrayList realLocators = new ArrayList();

			public Locator(XmlDocument document, MessageServicesLocatorSettings[] discoverOn)
			{
				this.document = document;
				foreach(MessageServicesLocatorSettings d in discoverOn)
				{
					realLocators.Add(new RealLocator(this, d));
				}
			}

			public void SendRequest()
			{
				foreach(RealLocator rl in realLocators)
				{
					rl.SendRequest();
				}
			}

			/// <summary>
			/// Each distinct combination of address, device name and connection string is handled
			/// once; in XML mode connections are grouped under one device element per device name
			/// and address.
			/// </summary>
			private void OnServiceLocated(IPAddress address, string deviceName, string connectionString)
			{
				// The odd separators only keep the three parts apart within a single comparable
				// string.
				string check = string.Format("{0}##432443##{1}#$#44234##${2}", address, deviceName, connectionString);
				if(discovered.Contains(check))
				{
					return;
				}
				discovered.Add(check);
				if(document != null)
				{
					XmlElement deviceElement = null;
					// Searches the root's existing device elements for the same device name and
					// address.
					foreach(XmlElement elD in document.DocumentElement.SelectNodes("device"))
					{
						if(
							object.Equals(elD.GetAttribute("device"), deviceName)
							&&
							object.Equals(elD.GetAttribute("address"), address.ToString())
						)
						{
							deviceElement = elD;
							break;
						}
					}
					if(deviceElement == null)
					{
						deviceElement = document.CreateElement("device");
						document.DocumentElement.AppendChild(deviceElement);
						deviceElement.SetAttribute("device", deviceName);
						deviceElement.SetAttribute("address", address.ToString());
						string pref = connectionString;
						if(pref.StartsWith("bin://")) pref = pref.Substring(6);
						deviceElement.SetAttribute("preferred", pref);
					}
					XmlElement e = document.CreateElement("connection");
					e.InnerText = connectionString;
					deviceElement.AppendChild(e);
				}
				else
				{
					using(new UsingForeColor(ConsoleColor.Gray))
					{
						Output.WriteLine("Discovered: {0} [{1}]: {2}", deviceName, address, connectionString);
					}
				}
			}

			#region IDisposable Members

			/// <summary>
			/// Disposes every RealLocator that was created.
			/// </summary>
			public void Dispose()
			{
				foreach(IDisposable rl in realLocators)
				{
					rl.Dispose();
				}
			}

			#endregion
		}

        /// <summary>
        /// Prints usage, the option list, the default connection, and whether the default key
        /// enables encryption.
        /// </summary>
        public void ShowHelp()
		{
			Output.WriteLine("EPO Message Command Tool version {0}", SubversionInfo.VersionString);
			Output.WriteLine("Copyright (c) 2002-2014 Renletix");
			Output.WriteLine();
			Output.WriteLine("Usage:");
			Output.WriteLine("   LorsaNex [<options>] [-xsl <file>] locate [xml]");
			Output.WriteLine("   LorsaNex [<options>] [-xsl <file>] debug [html]");
			Output.WriteLine("   LorsaNex [<options>] [-xsl <file>] list [xml]");
			Output.WriteLine("   LorsaNex [<options>] [-xsl <file>] extract <postboxname>");
			Output.WriteLine("   LorsaNex [<options>] [-xsl <file>] extractall <postboxname>");
			Output.WriteLine("   LorsaNex [<options>] store [<postboxname>]");
			Output.WriteLine("   LorsaNex [<options>] storelist <filename> [<postboxname>]");
			Output.WriteLine("   LorsaNex [<options>] flush! [/Y] [<postboxname>]");
			Output.WriteLine("   LorsaNex [<options>] flushall! [/Y]");
			Output.WriteLine("   LorsaNex [<options>] registerresolve <resolvename> <postboxname>");
			Output.WriteLine("   LorsaNex [<options>] info [routes]");
			Output.WriteLine("   LorsaNex [<options>] setnetworkkey");
			Output.WriteLine("   LorsaNex [<options>] createnetworkkeyfile <filename>");
			Output.WriteLine("   LorsaNex roundtriptest <target> [Alarm|High|Normal|Low] [<nr tests>]");
			Output.WriteLine("   LorsaNex inmaintenance <full node path>");
			Output.WriteLine("   LorsaNex outofmaintenance <full node path>");
			Output.WriteLine("   LorsaNex ismaintenance <full node path>");
			Output.WriteLine("   LorsaNex unusedkeys");
			Output.WriteLine();
			Output.WriteLine("Options:");
			Output.WriteLine("   -s <server>[:<port>[#<sourceport>]] to specify a server/port to connect to.");
			Output.WriteLine("   -k <hex-key>|none                   sets the connection encryption key.");
			Output.WriteLine("   -kp <passphrase>                    sets the connection encryption key.");
			Output.WriteLine("   -kf <file>                          sets the connection encryption key.");
			Output.WriteLine("Default connection is: {0}", MessageManager.DefaultConnectionString);
			// A null encryptor for the default key is reported as encryption disabled.
			if(EPO.Framework.Messaging.Encryption.Configuration.GetEncryptor(EPO.Framework.Messaging.Encryption.Configuration.DefaultEncryptionKey, null) == null)
			{
				Output.WriteLine("Encryption default setting is disabled");
			}
			else
			{
				Output.WriteLine("Encryption default setting is enabled");
			}
		}

		/// <summary>
		/// Prints the callbacks of a postbox watch: watcher shutdown with its reason, and new
		/// messages arriving in an empty postbox.
		/// </summary>
		private class PostBoxWatcher : IClientPostBoxWatcher
		{
			#region IClientPostBoxWatcher Members

			public void Shutdown(Exception reason)
			{
				Output.WriteLine("Shutdown of watcher: {0}", reason);
			}

			public void WeHaveMessages(string postboxName)
			{
				Output.WriteLine("Postbox {0} got new messages (it was empty before)", postboxName);
			}

			#endregion
		}

		/// <summary>
		/// Round-trip payload carrying the UTC time at which the data object was created; the
		/// receiver subtracts it from the current time.
		/// </summary>
		[ShortTypeName("RoundTripTest")]
		private class RoundTripTestMessageData : MessageData
		{
			private DateTime localUtcSendTimeStamp = DateTime.UtcNow;
			[Field]
			public DateTime LocalUtcSendTimeStamp
			{
				get
				{
					return localUtcSendTimeStamp;
				}
				set
				{
					localUtcSendTimeStamp = value;
				}
			}
		}

		/// <summary>
		/// Prints each returned round-trip message with two delays: since the message's creation
		/// time and since the payload's send timestamp.
		/// </summary>
		class RoundTripPostBoxHandler : IPostBoxMonitorMessageHandler
		{
			int nrReceived = 0;
			public void ReceivedMessage(PostBoxMonitor monitor, string sourcePostBox, Message message)
			{
				Console.WriteLine("{0}\tReceived\t{1}\t{2}", 
					DateTime.Now.ToShortTimeString(), 
					DateTime.UtcNow - message.LocalTimeCreatedUtc,
					DateTime.UtcNow - ((RoundTripTestMessageData)message.GetData()).LocalUtcSendTimeStamp);
				nrReceived++;
			}

			/// <summary>
			/// Failed messages are dropped: nothing is retried and nothing is stored as an error
			/// message.
			/// </summary>
			public bool ShouldRetryMessageOnError(PostBoxMonitor monitor, string sourcePostBox, ref Message message, out Message storedErrorMessage, ref bool waitWhileFurtherReading, Exception ex)
			{
				message = null;
				storedErrorMessage = null;
				return false;
			}
		}

		/// <summary>
		/// Holds the reply to one command request: only responses with the matching request id are
		/// kept, and their arrival is signalled to the waiting thread.
		/// </summary>
		class MaintainanceResponsePostBoxHandler : IPostBoxMonitorMessageHandler
		{
			string requestID;
			MessageCommandResponseData theResponse = null;
			System.Threading.ManualResetEvent gotResponseSignal = new System.Threading.ManualResetEvent(false);

			public MaintainanceResponsePostBoxHandler(string requestID)
			{
				this.requestID = requestID;
			}

			/// <summary>
			/// The timeout is converted to whole milliseconds as an int; the result is true only
			/// when a matching reply arrived in time.
			/// </summary>
			public bool WaitForResponse(TimeSpan timeout)
			{
				return gotResponseSignal.WaitOne((int) timeout.TotalMilliseconds, false);
			}

			/// <summary>
			/// Returns the reply as a maintenance response; an error reply is raised through
			/// ThrowIt, and any other reply type gives InvalidOperationException.
			/// </summary>
			public MaintenanceResponseMessage GetResponse()
			{
				MaintenanceResponseMessage msg = theResponse as MaintenanceResponseMessage;

				if(msg != null)
				{
					return msg;
				}

				MessageCommandErrorData errorMsg = theResponse as MessageCommandErrorData;

				if(errorMsg != null)
				{
					errorMsg.ThrowIt();
				}
				throw new InvalidOperationException(string.Format("Unable to handle response, got {0}", EPO.Framework.Objects.TypeSeeker.GetTypeName(theResponse.GetType())));				
			}
			public IsInMaintenanceResponseMessage GetIsInResponse()
			{
				IsInMaintenanceResponseMessage msg = theResponse as IsInMaintenanceResponseMessage;

				if(msg != null)
				{
					return msg;
				}

				MessageCommandErrorData errorMsg = theResponse as MessageCommandErrorData;

				if(errorMsg != null)
				{
					errorMsg.ThrowIt();
				}
				throw new InvalidOperationException(string.Format("Unable to handle response, got {0}", EPO.Framework.Objects.TypeSeeker.GetTypeName(theResponse.GetType())));				
			}
			public GetDataKeysNotUsedInTreeResponseMessage GetKeysResponse()
			{
				GetDataKeysNotUsedInTreeResponseMessage msg = theResponse as GetDataKeysNotUsedInTreeResponseMessage;

				if(msg != null)
				{
					return msg;
				}

				MessageCommandErrorData errorMsg = theResponse as MessageCommandErrorData;

				if(errorMsg != null)
				{
					errorMsg.ThrowIt();
				}
				throw new InvalidOperationException(string.Format("Unable to handle response, got {0}", EPO.Framework.Objects.TypeSeeker.GetTypeName(theResponse.GetType())));				
			}

			/// <summary>
			/// Runs on the monitor's side; messages whose data is not a command response, or that
			/// carry another request id, are ignored.
			/// </summary>
			public void ReceivedMessage(PostBoxMonitor monitor, string sourcePostBox, Message message)
			{
				MessageCommandResponseData data = message.GetData() as MessageCommandResponseData;
				if(data != null)
				{
					if(object.Equals(data.RequestId, requestID))
					{
						theResponse = data;
						gotResponseSignal.Set();
					}
				}
			}

			public bool ShouldRetryMessageOnError(PostBoxMonitor monitor, string sourcePostBox, ref Message message, out Message storedErrorMessage, ref bool waitWhileFurtherReading, Exception ex)
			{
				message = null;
				storedErrorMessage = null;
				return false;
			}
}
	}
}
