#define TRACE
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace PqConfigGenerator {

	public class ConfigGenerator { // The main Configuration generator - does everything
		private int mTotalFilesGenerated; // Counter to count the total number of files generated
		string mXmlVariablesFile;
		string mGenericConfig;

		public ConfigGenerator (string xmlVariablesFile, string genericConfig) {	// The constructor
			mTotalFilesGenerated = 0;
			mXmlVariablesFile = xmlVariablesFile;
			mGenericConfig= genericConfig;
		}


		private bool ReadXmlVariables(string xmlVariablesFile, ref ListDictionary configVariables) {
			ConfigVariable currentVariable = new ConfigVariable();
			string variableValue = null;
			bool blnRoot = false;
			XmlTextReader xmlReader = null;

			try {
				xmlReader = new XmlTextReader(xmlVariablesFile);
				while (xmlReader.Read()) {
					switch (xmlReader.NodeType) {
						case (XmlNodeType.Element): {
							currentVariable.mVariableName = xmlReader.Name;
							// Only the first element may lack attributes. Any later element
							// without them fails the read.
							if (!xmlReader.HasAttributes) {
								if (blnRoot)
									return false;
							}
							ConfigVariable newSimpleSettings = new ConfigVariable();
							bool blnType, blnIncrement, blnTotalInGroup;
							while (xmlReader.MoveToNextAttribute()) {
								// The flags are cleared for each attribute, so UpdateVariable
								// copies only the setting just read.
								blnType = blnIncrement= blnTotalInGroup = false;
								switch (xmlReader.Name) {
									// For type attributes only the attribute name counts; the
									// value is ignored.
									case "Value": {
										blnType = true;
										newSimpleSettings.mType = VariableType.Value;
										break;
									}
									case "Date": {
										blnType = true;
										newSimpleSettings.mType = VariableType.Date;
										break;
									}
									case "String": {
										blnType = true;
										newSimpleSettings.mType = VariableType.String;
										break;
									}
									case "Increment": {
										blnIncrement = true;
										newSimpleSettings.mIncrement = Convert.ToDouble(xmlReader.Value);
										break;
									}
									case "TotalInGroup": {
										blnTotalInGroup = true;
										newSimpleSettings.mTotalInGroup = Convert.ToInt32(xmlReader.Value);
										break;
									}
									default:
										return false;
								}
								if (!UpdateVariable(ref currentVariable, newSimpleSettings, blnType, blnIncrement, blnTotalInGroup))
									return false;
							}
							blnRoot = true;
							break;
						}
						case (XmlNodeType.Text): {
							variableValue = xmlReader.Value;
							string realValue = variableValue.Trim();
							// Keys match only when name, type, Increment and TotalInGroup are all
							// equal, so such a duplicate makes Add throw. The same name with other
							// settings is kept, but only the first one fills the tag.
							configVariables.Add(currentVariable, realValue);
							// The variable is reset only after a text node. An element with no
							// text passes its settings on to the next element.
							currentVariable = new ConfigVariable();
							variableValue = null;
							break;
						}
				
						case (XmlNodeType.Attribute): {
							break;
						}
						case (XmlNodeType.Whitespace): {
							break;
						}

						default:
							break;
					}
				}
			} catch (Exception e) {
				throw e;
			} finally {
				if (xmlReader != null)
					xmlReader.Close();
			}
			return true;
		}



		// The worker method : reads the generic config line by line and replaces every variable tag
		// with the value the variable has for the current file, writing the result to the specific config
		private bool CreateSpecificConfig(ListDictionary configVariables, int currentFileNumber, string genericConfig, string specificConfig) { // Generate the specific config
			StreamReader streamReader = null;
			StreamWriter streamWriter = null;
			try {
				streamReader = new StreamReader(genericConfig);
				streamWriter = new StreamWriter (specificConfig, false);
				string line = null;
				ListDictionary changedVariables = new ListDictionary();  // Temporarily store config variable info
				bool blnChange = ChangeVariables(currentFileNumber, configVariables, ref changedVariables);
				if (!blnChange)
					return false;
				while ((line = streamReader.ReadLine()) != null) { // Read the generic config
					foreach (DictionaryEntry currentEntry in changedVariables) { // For every available variable
						ConfigVariable variable = (ConfigVariable) currentEntry.Key;
						// Variables are applied in XML order to the line as it has been changed so
						// far. A value that holds a later variable's tag gets that tag replaced
						// too.
						string replacedLine = line.Replace("<"+variable.mVariableName+"/>", (string)currentEntry.Value); // Replace it in the generic config line
						if (replacedLine != line)
							line = replacedLine;
					} // foreach TempCell
					streamWriter.WriteLine(line); // Write the finally modified sentence to the specific config file
				} // while != emptystring
			} catch (Exception e) {
				throw e;
			} finally {
				if (streamReader != null)
					streamReader.Close();
				if (streamWriter != null)
					streamWriter.Close();
			}
			return true;
		} // CreateSpecificConfig

		public bool Generate(string specificConfig) {
			// The count goes up before the work and is not undone on failure, so numbering starts
			// at 1 and a failed call still uses a number.
			mTotalFilesGenerated++;
			try {
				ListDictionary configVariables = new ListDictionary();
				// The XML is read again on every call.
				bool blnXmlRead = ReadXmlVariables(mXmlVariablesFile, ref configVariables);
				if (!blnXmlRead) {
					return false;
				}
				blnXmlRead = CreateSpecificConfig(configVariables, mTotalFilesGenerated, mGenericConfig, specificConfig);
				if (!blnXmlRead)
					return false;
				return true;
			}
			catch (Exception ex) {
				throw ex;
			}
		}

		public void Reset() {
			mTotalFilesGenerated = 0;
		}

		/// <summary>
		/// Each setting may appear only once per variable. A second one fails because the field no
		/// longer holds its unset marker.
		/// </summary>
		private bool UpdateVariable(ref ConfigVariable configVariable, ConfigVariable newVariableSettings, bool bType, bool bIncrement, bool bTotalInGroup) {
			if (bType && configVariable.mType == VariableType.Invalid) 
				configVariable.mType = newVariableSettings.mType;
			else if (bType)
				return false;
			if (bIncrement && configVariable.mIncrement == -1)
				configVariable.mIncrement = newVariableSettings.mIncrement;
			else if (bIncrement)
				return false;
			if (bTotalInGroup && configVariable.mTotalInGroup == -1)
				configVariable.mTotalInGroup = newVariableSettings.mTotalInGroup;
			else if (bTotalInGroup)
				return false;
			return true;
		}

		// This will compute the values of the variables for the current file, based on the file number and the group the variable belongs to
		private bool ChangeVariables(int currentFileNumber, ListDictionary variables, ref ListDictionary changedVariables) { // Change variables
			foreach (DictionaryEntry currentEntry in variables) { // For every available variable
				ConfigVariable variable = (ConfigVariable) currentEntry.Key;
				int currentGroupNumber = 1;  
			
				// Case: Group is defined
				bool blnGroupDefined = false;
				// A TotalInGroup of 0 is treated the same as an unset one, so it never divides by
				// zero.
				if (variable.mTotalInGroup != -1 && variable.mTotalInGroup != 0) { // -1 means not defined in the XML config file
					Trace.Assert(currentFileNumber != 0, "currentFileNumber is zero");
					// Group numbers start at 1. With TotalInGroup 20, files 1 to 20 are group 1
					// and file 21 is group 2, because (21 - 1) / 20 + 1 = 2.
					currentGroupNumber = ((currentFileNumber - 1) / variable.mTotalInGroup);
					currentGroupNumber++; // These two lines are to name the first file as config0001 and not config0000 - likewise for group too
					blnGroupDefined = true;
				}
				Trace.Assert(currentGroupNumber != 0, "currentGroupNumber is zero"); 
				int groupIndex = currentGroupNumber - 1; // Cause we are using groupIndex + 1 for naming the files
				string variableValue = (string)currentEntry.Value;
				// 0 and -1 both mean "keep the value", so -1 cannot be used as a real step of
				// minus one.
				if (variable.mIncrement != -1 && variable.mIncrement != 0) { // -1 means not defined in the XML config file
					// With a group, every file of the group gets the same step count. Group 2 is
					// stepped once, so 100 with Increment 10 gives 110.
					int increment = groupIndex;
					if (!blnGroupDefined) { // eg: seed1 =1, seed2 = 2 seed3 = 3 ...
						Trace.Assert(currentFileNumber != 0, "currentFileNumber is zero");
						// Without a group each file steps once, and file 1 keeps the value read
						// from XML. A seed of 5 with Increment 1 gives 7 in file 3.
						increment = currentFileNumber - 1;
					} // In case Group is defined, all files of a group share the same value
					switch(variable.mType) { // Change variable value
						case VariableType.Value :
                        {
                            double dVariableValue = Convert.ToDouble(currentEntry.Value);
                            dVariableValue = dVariableValue + (increment*variable.mIncrement);
                            // Convert.ToString formats with the current culture.
                            variableValue = Convert.ToString(dVariableValue);
                            break;
                        }
						case VariableType.String :
							// A String with an Increment fails the whole file. By now the output
							// file has already been created empty.
							return false; // It doesnt make any sense whatsoever to increment a string
						case VariableType.Date :
                        {
                            DateTime dVariableValue = Convert.ToDateTime(currentEntry.Value);
                            // For dates the Increment counts seconds. Increment 3600 in group 3
                            // adds 7200 seconds.
                            dVariableValue = dVariableValue.AddSeconds(increment * variable.mIncrement);
                            variableValue = Convert.ToString(dVariableValue);
                            break;
                        }
						default :
							return false;
					}
				}
				changedVariables.Add(variable, variableValue);
			}
			return true;
		}
	} // ConfigGenerator class

	public class ConfigVariable { // This is where the values will be stored
			public string mVariableName; // The variable name itself - i.e seednum, it is the KEY value that we are looking for in the generic config
			public VariableType mType; // The variable type - can be VariableType
			public double mIncrement; // Increment = I : Will the var be incremented like seed = seed + 1 : That means Increment = 1 , Default = -1 that means that it need not be incremented and its probably a string or a date
			public int mTotalInGroup; // TotalInGroup = n : The total number of files in the group the variable belongs to, like when generating 100 files in 5 groups - differnt values for each group - then set the mTotalInGroup = 20
		
			public ConfigVariable () {
				mVariableName = null;
				mType = VariableType.Invalid;
				mIncrement = -1;
				mTotalInGroup = -1;
			}

			public ConfigVariable (string variableName, VariableType type, double increment, int groupCount) {
				mVariableName = variableName;
				mType = type;
				mIncrement = increment;
				mTotalInGroup = groupCount;
			}

			public static bool operator == (ConfigVariable first, ConfigVariable second) {
				if (first.mVariableName == second.mVariableName && first.mType == second.mType && first.mIncrement == second.mIncrement && first.mTotalInGroup == second.mTotalInGroup)
					return true;
				else
					return false;
			}

			public static bool operator != (ConfigVariable first, ConfigVariable second) {
				return (!(first == second));
			}

			public override bool Equals (object o) {
				return this == (ConfigVariable) o;
			}

			public static bool Equals (object first, object second) {
				return (ConfigVariable) first == (ConfigVariable) second;
			}

			public override int GetHashCode() {
				return mVariableName.GetHashCode();
			}
	
	} // ConfigVariable class


	public enum VariableType {Value, Date, String, Invalid}; // The type of the variable
} // namespace PqConfigGenerator
