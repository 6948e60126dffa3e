/*
 * Converts one delimited key/value command record into a populated TA.TaskMigration.AAHtmlControl,
 * then into an output string holding the command number, a few labelled fields and the control's
 * serialized form. BuildCommandString drives the whole path. It parses each key into the control
 * and applies per-command defaults. It calls SetDefaultAction, SetControlTypeFromIndex and
 * MapControlType to fill in actions and control kinds, and asks GetActionIndex for the numeric
 * action in the command-3 layout. Three key-to-index dictionaries are built lazily and cached in
 * LookupTables, so every call and instance shares them. Most parsing errors are swallowed, so a
 * bad record yields a partly filled control instead of an exception.
 */
using System;
using System.Collections.Generic;


namespace HtmlCommandConversion
{
	/// <summary>
	/// Holds no state of its own beyond the shared LookupTables dictionaries. Each helper takes the
	/// control by ref and edits it, so the order in which BuildCommandString calls them decides
	/// which values survive.
	/// </summary>
	internal class HtmlCommandParser
	{
		/// <summary>
		/// mapControlTag does two jobs. It makes command 3 remap ControlTag into ControlType, and
		/// it selects the generic control layout ahead of every command-specific layout. A null
		/// commandText throws from Split before any try block is entered. Other parsing failures
		/// are caught, and an output string is still built.
		/// </summary>
		public string BuildCommandString(string commandText, bool mapControlTag)
		{
			// Collects every parsed field and every default set below. It is serialized whole at
			// the end, so any field that no key touched keeps the type's default.
			TA.TaskMigration.AAHtmlControl control = new TA.TaskMigration.AAHtmlControl();
			string result = commandText;
			string[] parts;
			
			string keyName;
			string keyValue;
			// Both hold one of two fixed display strings, chosen by the keys in cases 15 and 14.
			// They appear only in the command-7 and fallback layouts, not on the control itself.
			string optionValue = "";
			string appendValue = "";
			// Mirrors control.CommandIndex and stays 0 until the command key is parsed. Cases 14,
			// 15, 0x11, 0x12, 0x2e, 0x33, 0x3d and 0x3e read it, so the command key must come
			// earlier in the record than those keys, or they are handled as if the command were 0.
			int commandIndex = 0;
			// Raw input type from the key in case 0x13. It reaches MapControlType only for command
			// 6, and only its tag-index-3 branch reads it.
			string inputType = "";
			string actionValue = "";
			// Private copy of the key in case 0x17. It survives when case 0x2e or command-3
			// processing overwrites control.ExtractVariable, and the select-box branch relies on
			// that copy.
			string extractVariable = "";
			// Kept raw during parsing. It is interpreted only afterwards, for command 3, and only
			// for hyperlinks and command buttons.
			string searchOptions = "";

			// Parts are separated by character 229, the same character that separates labelled
			// fields in the output. An empty commandText gives one empty part. Its separator
			// search returns -1, Substring throws, and the catch leaves the control untouched.
			parts = commandText.Split(Convert.ToChar(229));
			// One try spans the whole loop. The first malformed part, such as a missing separator
			// or a non-numeric number, stops parsing of every later part. Fields already set are
			// kept, and post-processing and output still run.
			try
			{
				foreach (string part in parts)
				{
					// The key is the text before the first occurrence of the separator string. A
					// part without the separator makes IndexOf return -1, so Substring(0, -1)
					// throws and ends the parse.
					keyName = part.Substring(0, part.IndexOf(ProcessPatching.ProcessPatcher.DecryptResourceString(7490)));
					// The value is everything after the first occurrence of the separator,
					// skipping one character. Later occurrences of the separator stay inside the
					// value.
					keyValue = part.Substring(part.IndexOf(ProcessPatching.ProcessPatcher.DecryptResourceString(7496)) + 1);
					string keyLower = keyName.ToLower();
					// Built on first use and cached in LookupTables.FieldNameIndexes for later calls. Names
					// are lowercased before lookup and the dictionary compares case-sensitively,
					// so only lowercase entries can ever match.
					if (LookupTables.FieldNameIndexes == null)  
					{
						// Capacity 0x45 is 69, one slot for each index from 0 to 68 added below.
						// Add throws on a duplicate string, which would abort this parse before
						// the table is stored.
						Dictionary<string, int> keyIndexes = new Dictionary<string, int>(0x45);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7502), 0);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7518), 1);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7530), 2);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7548), 3);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7580), 4);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7616), 5);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7672), 6);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7724), 7);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7752), 8);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7768), 9);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7780), 10);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7814), 11);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7828), 12);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7850), 13);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7892), 14);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7910), 15);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7936), 16);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7966), 17);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7980), 18);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(7996), 19);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8032), 20);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8070), 21);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8098), 22);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8148), 23);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8172), 24);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8190), 25);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8238), 26);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8264), 27);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8308), 28);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8332), 29);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8358), 30);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8386), 31);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8424), 32);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8448), 33);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8480), 34);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8506), 35);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8532), 36);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8552), 37);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8576), 38);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8602), 39);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8634), 40);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8664), 41);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8692), 42);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8712), 43);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8734), 44);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8768), 45);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8786), 46);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8820), 47);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8868), 48);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8904), 49);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(8954), 50);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9000), 51);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9048), 52);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9082), 53);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9108), 54);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9134), 55);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9166), 56);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9192), 57);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9222), 58);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9258), 59);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9304), 60);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9326), 61);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9348), 62);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9374), 63);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9402), 64);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9430), 65);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9458), 66);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9486), 67);
						keyIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(9514), 68);
						// Stored only after every entry has been added, so later calls never read
						// a partly built table.
						LookupTables.FieldNameIndexes = keyIndexes;
					}
					int keyIndex;
					// A key missing from the table is skipped silently, and the loop moves on to
					// the next part.
					if (LookupTables.FieldNameIndexes.TryGetValue(keyLower, out keyIndex))  
					{
						// Indexes 8, 0x14, 0x15, 0x16, 0x2c, 0x2d and 0x32 have no case, and 0x3f
						// to 0x44 have an empty one. Keys mapped to these indexes are accepted but
						// change nothing.
						switch (keyIndex) 
						{
							// Command number. An empty value gives 1, and the fixed string from
							// DecryptResourceString(9554) gives 3. Anything else must parse as
							// Int16, so "7" gives 7 and "x" throws and ends parsing. The inner
							// break exits the switch early, after the parsed number has been
							// copied into commandIndex.
							case 0:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									if (keyValue != ProcessPatching.ProcessPatcher.DecryptResourceString(9554)) 
									{
										control.CommandIndex = Convert.ToInt16(keyValue);
										commandIndex = control.CommandIndex;
										break;
									}
									control.CommandIndex = 3;
								}
								else 
								{
									control.CommandIndex = 1;
								}
								commandIndex = control.CommandIndex;
								break;
				
							case 1:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// Empty values leave ControlIndex at its default. Non-numeric
									// ones throw and end parsing, like every Int16 conversion in
									// this switch.
									control.ControlIndex = Convert.ToInt16(keyValue); 
								}
								break;						

							case 2:
								control.PageURL = keyValue;
								break;

							case 3:
								// Set only on an exact, case-sensitive match with a fixed string.
								// Later flags such as IsChecked and HasFrame lowercase the value
								// before comparing.
								control.IsURLChecked = (keyValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9564));
								break;

							case 4:
								control.IsTitleChecked = (keyValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9570));
								break;

							case 5:
								control.PagetitleForOpenExisting = keyValue;
								break;

							case 6:
								control.PageURLForOpenExisting = keyValue;
								break;

							// The keys in cases 7 and 10 both write Tableindex, so whichever
							// appears later in the record wins. Command 12 replaces both after
							// parsing.
							case 7:
								control.Tableindex = keyValue;
								break;

							case 9:
								control.ControlTag = keyValue;
								break;

							case 10:
								control.Tableindex = keyValue;
								break;

							case 11:
								control.ControlType = keyValue;
								break;

							case 12:
								control.ControlName = keyValue;
								break;

							case 13:
								// Either of two fixed strings sets the flag. The key in case 0x33
								// writes the same flag again for every command except 4, so record
								// order decides the final value.
								control.OnErrorCheckBox = ((keyValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9576)) || (keyValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9584)));
								break;

							case 14:
								// IsChecked is set for every command. appendValue and
								// CsvAppendTrueFalse are set only for commands 7, 4 and 6.
								// CsvAppendTrueFalse is derived from the chosen display string,
								// not from keyValue directly.
								control.IsChecked = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9590));
								if (((commandIndex == 7) || (commandIndex == 4)) || (commandIndex == 6)) 
								{
									appendValue = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9602)) ? ProcessPatching.ProcessPatcher.DecryptResourceString(9620) : ProcessPatching.ProcessPatcher.DecryptResourceString(9614);
									control.CsvAppendTrueFalse = (appendValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9626));
								}
								break;

							case 15:
								// optionValue is set for any command, to one of two fixed strings.
								// For command 7 it also sets SelectedIndex to 2 or 1, and the key
								// in case 0x10 can still overwrite that if it comes later.
								optionValue = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9632)) ? ProcessPatching.ProcessPatcher.DecryptResourceString(9652) : ProcessPatching.ProcessPatcher.DecryptResourceString(9646);
								if (commandIndex == 7) 
								{
									control.SelectedIndex = (optionValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9658)) ? 2 : 1;
								}
								break;
				
							case 0x10:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// Numeric SelectedIndex. For command 3 on a check box, it is
									// recomputed from the action value after parsing.
									control.SelectedIndex = Convert.ToInt16(keyValue);
								}
								break;

							case 0x11:
								// For command 6, Value doubles as ImagePath. The key in case 0x3e
								// can also set ImagePath, so the later key wins.
								control.Value = keyValue;
								if (commandIndex == 6) 
								{
									control.ImagePath = keyValue;
								}
								break;

							case 0x12:
								// Commands 7 and 4 store the path in Csvpath, and every other
								// command stores it as FilePath. Case 0x3d fills Csvpath only for
								// the other commands, so the two keys never both write Csvpath for
								// the same command.
								if ((commandIndex == 7) || (commandIndex == 4)) 
								{
									control.Csvpath = keyValue;
								}
								else if (commandIndex == 6) 
								{
									control.FilePath = keyValue;
								}
								else 
								{
									control.FilePath = keyValue;
								}
								break;

							case 0x13:
								// Not stored on the control. It is passed to MapControlType for
								// command 6.
								inputType = keyValue;
								break;	

							case 0x17:
								// Written to both the control and the local copy. The control's
								// value may later be replaced by the key in case 0x2e or by
								// command-3 processing.
								control.ExtractVariable = keyValue;
								extractVariable = keyValue;
								break;	
			
							case 0x18:
								// The key's presence alone sets FireOnClick. The value is ignored,
								// and nothing in this method clears the flag.
								control.FireOnClick = true;
								break;	
				
							case 0x19:
								// Options separated by character 0xf1. They are read only in
								// command-3 post-processing.
								searchOptions = keyValue;
								break;	
				
							case 0x1a:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									control.SourceIndex = Convert.ToInt16(keyValue);
								}
								break;

							case 0x1b:
								control.WinTitleforHtmlDoc = keyValue;
								break;

							case 0x1c:
								control.HasFrame = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9664));
								break;

							case 0x1d:
								control.FrameName = keyValue;
								break;

							case 30:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// Stored one higher than given, so "0" becomes 1. An empty
									// value leaves the default.
									control.FrameIndexCounter = Convert.ToInt16(keyValue) + 1;
								}
								break;

							case 0x1f:
								control.HasFormAsParent = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9676));
								break;

							case 0x20:
								control.FormName = keyValue;
								break;

							case 0x21:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// Kept as text, not converted, so any value is accepted. An
									// empty value leaves the earlier or default value.
									control.ControlCollIndex = keyValue;
								}
								break;

							case 0x22:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									control.FormIndex = Convert.ToInt16(keyValue);
								}
								break;
		
							case 0x23:
								control.InnerHtml = keyValue;
								break;
	
							case 0x24:
								control.FormId = keyValue;
								break;						
			
							case 0x25:
								control.ControlId = keyValue;
								break;
			
							case 0x26:
								control.InnerText = keyValue;
								break;
			
							case 0x27:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// Stored one lower than given, so "1" becomes 0.
									control.IEWindowIndicator = Convert.ToInt16(keyValue) - 1;
								}
								break;
							
							case 40:
								control.BeforeKeyword = keyValue;
								break;
				
							case 0x29:
								control.AfterKeyword = keyValue;
								break;
			
							case 0x2a:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// TableRow and TableCell are both stored one higher than
									// given, so "2" becomes 3.
									control.TableRow = Convert.ToInt16(keyValue) + 1;
								}
								break;
				
							case 0x2b:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									control.TableCell = Convert.ToInt16(keyValue) + 1;
								}
								break;
			
							case 0x2e:
								// Skipped for commands 11 and 6, so their ExtractVariable comes
								// only from the key in case 0x17.
								if ((commandIndex != 11) && (commandIndex != 6)) 
								{
									control.ExtractVariable = keyValue;
								}
								break;
			
							case 0x2f:
								control.ExtractVariableForURL = keyValue;
								break;

							case 0x30:
								control.IEImageIndicator = keyValue;
								break;
			
							case 0x31:
								control.IfWebControlExist = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9688));
								break;
			
							case 0x33:
								if (commandIndex != 4) 
								{
									// Ignored for command 4, which keeps the flag set by the key
									// in case 13.
									control.OnErrorCheckBox = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9700));
								}
								break;
			
							case 0x34:
								// The value holds name/value pairs separated by character 0xe7.
								// Each pair is split like a top-level part, so a pair without the
								// separator throws and ends the whole parse. ColumnDesc is given a
								// fixed string whenever attributes are present. For command 3, an
								// attribute search option later replaces this list.
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									List<TA.TaskMigration.HTMLAttribute> attributes = new List<TA.TaskMigration.HTMLAttribute>();
									string[] attributePairs = keyValue.Split(Convert.ToChar(0xe7));
									foreach (string pair in attributePairs) 
									{
										TA.TaskMigration.HTMLAttribute attribute = new TA.TaskMigration.HTMLAttribute 
										{
											PrortyName = pair.Substring(0, pair.IndexOf(ProcessPatching.ProcessPatcher.DecryptResourceString(9712))),
											PrortyValue = pair.Substring(pair.IndexOf(ProcessPatching.ProcessPatcher.DecryptResourceString(9718)) + 1)
										};
										attributes.Add(attribute);
									}
									control.HtmlAttribute = attributes;
									control.ColumnDesc = ProcessPatching.ProcessPatcher.DecryptResourceString(9724);
								}
								break;
			
							case 0x35:
								control.IsOnClick = (keyValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9760));
								break;
			
							case 0x36:
								control.HtmAction = keyValue;
								break;

							case 0x37:
								{
									// Wraps the whole value as one action value. Command-3
									// processing joins such items, and for select boxes it may
									// split them again on character 0xe1.
									List<TA.TaskMigration.HTMLActionValueCollection> actionValues = new List<TA.TaskMigration.HTMLActionValueCollection>();
									TA.TaskMigration.HTMLActionValueCollection actionValueItem;
									actionValueItem = default(TA.TaskMigration.HTMLActionValueCollection);
									actionValueItem.HTMLActionValue = keyValue ?? "";
									actionValues.Add(actionValueItem);
									control.HtmActionVal = actionValues;
									break;
								}
								
							case 0x38:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									control.ValueFrom = Convert.ToInt16(keyValue);
								}
								break;
				
							case 0x39:
								{
									// Modes separated by 0xe7 are compared lowercased. Flags are
									// only ever switched on, so repeated or unknown modes have no
									// effect.
									string[] searchModes = keyValue.Split(Convert.ToChar(0xe7));
									foreach (string mode in searchModes) 
									{
										if (mode.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9766)) 
										{
											control.SearchControlBy.SearchByCaption = true;
										}
										if (mode.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9776)) 
										{
											control.SearchControlBy.SearchByIndex = true;
										}
										if (mode.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9786)) 
										{
											control.SearchControlBy.SearchByAttribute = true;
										}
			
									}
									break;
								}
								
							case 0x3a:
								// Command 3 replaces this with a fixed value when no search mode
								// ends up set.
								control.WaitTopageLoad = keyValue;
								break;

							case 0x3b:
								// For command 6 it is forced to true after parsing whenever no
								// Csvpath was given.
								control.IsSingleExtractData = (keyValue == ProcessPatching.ProcessPatcher.DecryptResourceString(9796));
								break;
				
							case 60:
								if (!string.IsNullOrEmpty(keyValue)) 
								{
									// Field entries are separated by 0xde, and each entry's parts
									// by 0xdd. Part 0 is the column name, 1 the element path, 2
									// the action, 3 the object name and 4 the control index. An
									// entry lacking part 4, or with a non-numeric control index,
									// is dropped without affecting the other entries.
									List<TA.TaskMigration.ExtractMultipleData> fields = new List<TA.TaskMigration.ExtractMultipleData>();
									string[] fieldEntries = keyValue.Split(Convert.ToChar(0xde));
									foreach (string entry in fieldEntries) 
									{
										// Counts fields whose ids run 0, 1, 2 from the start, and
										// the new field takes that count. The first entry gets 0.
										// The second sees id 0 and gets 1. A dropped entry leaves
										// no gap.
										int uniqueId = 0;
										foreach (TA.TaskMigration.ExtractMultipleData existing in fields) 
										{
											if (uniqueId != existing.UniqueId) 
											{
												break;
											}
											uniqueId++;
										}
			
										try{
			
											string[] fieldParts = entry.Split(Convert.ToChar(0xdd));
											// Path tokens separated by 0xe2 form a flat sequence,
											// each command being a status number followed by its
											// own fields.
											string[] pathParts = fieldParts[1].Split(Convert.ToChar(0xe2));
											List<TA.TaskMigration.EMDCommand> commands = new List<TA.TaskMigration.EMDCommand>();
											try 
											{
												for (int i = 0; i <= (pathParts.Length - 1); i++) 
												{
													// A root status consumes the next five tokens: tag,
													// class, name, id and source index. A path such as
													// root, "td", "c", "n", "i", "4" yields one root
													// command. Numeric tokens matching no status are
													// skipped one at a time by the for loop.
													if (Convert.ToInt16(pathParts[i]) == (int)TA.TaskMigration.HtmlPathStatus.RootElement) 
													{
														TA.TaskMigration.EMDCommand rootCommand;
														rootCommand = default(TA.TaskMigration.EMDCommand);
														rootCommand.PathStatus = TA.TaskMigration.HtmlPathStatus.RootElement;
														i++;
														rootCommand.TagName = pathParts[i];
														i++;
														rootCommand.ClassName = pathParts[i];
														i++;
														rootCommand.ElementName = pathParts[i];
														i++;
														rootCommand.ElementId = pathParts[i];
														i++;
														rootCommand.SourceIndex = pathParts[i];
														commands.Add(rootCommand);
													}
													else if (Convert.ToInt16(pathParts[i]) == (int)TA.TaskMigration.HtmlPathStatus.SubElement) 
													{
														TA.TaskMigration.EMDCommand subCommand;
														subCommand = default(TA.TaskMigration.EMDCommand);
														subCommand.PathStatus = TA.TaskMigration.HtmlPathStatus.SubElement;
														i++;
														subCommand.TagName = pathParts[i];
														i++;
														subCommand.ClassName = pathParts[i];
														i++;
														subCommand.TagName2 = pathParts[i];
														i++;
														subCommand.ClassName2 = pathParts[i];
														i++;
														// An empty index token leaves IndexNo at its
														// default. A non-numeric one throws into the empty
														// catch.
														if (!string.IsNullOrEmpty(pathParts[i])) 
														{
															subCommand.IndexNo = Convert.ToInt16(pathParts[i]);
														}
														i++;
														if (!string.IsNullOrEmpty(pathParts[i])) 
														{
															subCommand.IndexNo2 = Convert.ToInt16(pathParts[i]);
														}
														commands.Add(subCommand);
													}
													else if (Convert.ToInt16(pathParts[i]) == (int)TA.TaskMigration.HtmlPathStatus.DataElement) 
													{
														TA.TaskMigration.EMDCommand dataCommand;
														dataCommand = default(TA.TaskMigration.EMDCommand);
														dataCommand.PathStatus = TA.TaskMigration.HtmlPathStatus.DataElement;
														i++;
														dataCommand.TagName = pathParts[i];
														i++;
														dataCommand.ClassName = pathParts[i];
														i++;
														dataCommand.TagName2 = pathParts[i];
														i++;
														dataCommand.ClassName2 = pathParts[i];
														i++;
														if (!string.IsNullOrEmpty(pathParts[i])) 
														{
															dataCommand.IndexNo = Convert.ToInt16(pathParts[i]);
														}
														i++;
														if (!string.IsNullOrEmpty(pathParts[i])) 
														{
															dataCommand.IndexNo2 = Convert.ToInt16(pathParts[i]);
														}
														commands.Add(dataCommand);
													}
												}
											}
											catch 
											{
											}
			
											TA.TaskMigration.ExtractMultipleData field;
											// The control index must parse as Int16. A missing
											// part 3 or 4 throws before Add, so the entry is left
											// out.
											field = new TA.TaskMigration.ExtractMultipleData 
											{
												UniqueId = uniqueId,
												ColumnName = fieldParts[0],
												ObjectName = fieldParts[3],
												Action = fieldParts[2],
												ControlIndex = Convert.ToInt16(fieldParts[4]),
												Command = commands
											};
											fields.Add(field);
			
										}
										catch (Exception) 
										{
										}
										// Assigned inside the loop, but always the same list, so
										// after the loop it holds every entry that parsed.
										control.EMDSelectedField = fields;
									}
								}
								break;
								
							case 0x3d:
								// Skipped for commands 7 and 4, which take Csvpath from the key in
								// case 0x12.
								if ((commandIndex != 7) && (commandIndex != 4)) 
								{
									control.Csvpath = keyValue;
								}
								break;

							case 0x3e:
								// Only command 6 uses this key, and it may overwrite the ImagePath
								// copied from Value.
								if (commandIndex == 6) 
								{
									control.ImagePath = keyValue;
								}
								break;
					
							case 0x3f:
							case 0x40:
							case 0x41:
							case 0x42:
							case 0x43:
							case 0x44:
								break;
			
							default:
								break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// These fixed values are applied after parsing, even when parsing stopped early.
			// Commands 7, 4 and 6 get CopyDataSrc, command 4 gets sessionName, and command 12 gets
			// a Tableindex that replaces any parsed one.
			if (commandIndex == 7 || commandIndex == 4 || commandIndex == 6) 
			{
				control.CopyDataSrc = ProcessPatching.ProcessPatcher.DecryptResourceString(9802);
			}
			if (commandIndex == 4) 
			{
				control.sessionName = ProcessPatching.ProcessPatcher.DecryptResourceString(9808);
			}
			if (commandIndex == 12) 
			{
				control.Tableindex = ProcessPatching.ProcessPatcher.DecryptResourceString(9826);
			}
			if (commandIndex == 6) 
			{
				// Command 6 always searches by index. MapControlType changes the control only when
				// CheckPatchApplicable(80) is true. A control without a CSV path is treated as
				// single extract, which selects the longer of the two command-6 layouts.
				control.SearchControlBy.SearchByIndex = true;
				this.MapControlType(inputType, ref control);
				if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.OtherHTMLControl) 
				{
					control.InnerText = control.Value;
				}
				if (string.IsNullOrEmpty(control.Csvpath)) 
				{
					control.IsSingleExtractData = true;
				}
			}
			{
				// Command-3 post-processing. The try stops at the first exception, for example a
				// null Value with an attribute search option, a HtmAction shorter than three
				// characters, or a null InnerText on an image box. Later defaults are then
				// skipped, but output is still produced.
				if (commandIndex == 3) 
				{
					// An explicit on-click flag replaces any parsed HtmAction with the control
					// kind's default. A missing action is filled in the same way.
					if (control.IsOnClick || string.IsNullOrEmpty(control.HtmAction)) 
					{
						this.SetDefaultAction(ref control);
					}
					if (string.IsNullOrEmpty(control.ControlType)) 
					{
						this.SetControlTypeFromIndex(ref control);
					}
					try 
					{
						if (!string.IsNullOrEmpty(searchOptions)) 
						{
							// Search options are honoured only for hyperlinks and command buttons.
							// The attribute option replaces any attribute list from the key in
							// case 0x34 with one fixed-name attribute holding control.Value.
							if ((control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.Hyperlink) || (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.CommandButton)) 
							{
								string[] searchByParts = searchOptions.Split(Convert.ToChar(0xf1));
								foreach (string searchBy in searchByParts) 
								{
									string searchByLower = searchBy.ToLower();
									if (searchByLower == ProcessPatching.ProcessPatcher.DecryptResourceString(9832)) 
									{
										control.SearchControlBy.SearchByAttribute = true;
										List<TA.TaskMigration.HTMLAttribute> attributeList;
										TA.TaskMigration.HTMLAttribute valueAttribute;
										attributeList = new List<TA.TaskMigration.HTMLAttribute>();
										valueAttribute = new TA.TaskMigration.HTMLAttribute 
										{
											PrortyName = ProcessPatching.ProcessPatcher.DecryptResourceString(9880),
											PrortyValue = control.Value.ToString()
										};
										attributeList.Add(valueAttribute);
										control.HtmlAttribute = attributeList;
									}
									else if (searchByLower == ProcessPatching.ProcessPatcher.DecryptResourceString(9842)) 
									{
										control.SearchControlBy.SearchByCaption = true;
									}
									else if (searchByLower == ProcessPatching.ProcessPatcher.DecryptResourceString(9854)) 
									{
										control.SearchControlBy.SearchByIndex = true;
									}
								}
							}
						}
						// No search flag was set by parsing or by the options. Fall back to index
						// search, add caption search for hyperlinks, divisions and other controls
						// that have inner text, and set a fixed WaitTopageLoad that replaces any
						// parsed value.
						if ((((!control.SearchControlBy.SearchByAttribute && !control.SearchControlBy.SearchByCaption) && !control.SearchControlBy.SearchByControlId) && !control.SearchControlBy.SearchByControlName) && !control.SearchControlBy.SearchByIndex) 
						{
							control.SearchControlBy.SearchByIndex = true;
							if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.Hyperlink || control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.Division || control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.OtherHTMLControl) 
							{
								if ((control.InnerText ?? "") != "") 
								{
									control.SearchControlBy.SearchByCaption = true;
								}
							}
							control.WaitTopageLoad = ProcessPatching.ProcessPatcher.DecryptResourceString(9892);
						}
						// Joins every action value with a fixed separator, so items "a" and "b"
						// become "a", separator, "b". Without an action list, the raw Value is
						// used instead. The list may come from parsing or from SetDefaultAction.
						actionValue = "";
						if (control.HtmActionVal != null) 
						{
							foreach (TA.TaskMigration.HTMLActionValueCollection item in control.HtmActionVal) 
							{
								if (actionValue == "") 
								{
									actionValue = item.HTMLActionValue;
								}
								else 
								{
									actionValue = actionValue + ProcessPatching.ProcessPatcher.DecryptResourceString(9900) + item.HTMLActionValue;
								}
							}
						}
						else 
						{
							actionValue = control.Value;
						}
						// When the lowercased first three characters of HtmAction match a fixed
						// prefix, ExtractVariable becomes actionValue. It is wrapped in a fixed
						// prefix and suffix unless it already contains a marker string.
						if (!string.IsNullOrEmpty(control.HtmAction) && control.HtmAction.Substring(0, 3).ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(9908)) 
						{
							control.ExtractVariable = (actionValue.IndexOf(ProcessPatching.ProcessPatcher.DecryptResourceString(9918)) >= 0) ? actionValue : (ProcessPatching.ProcessPatcher.DecryptResourceString(9924) + actionValue + ProcessPatching.ProcessPatcher.DecryptResourceString(9930));
						}
						// Two specific action names are rewritten to other fixed names. This
						// happens before GetActionIndex parses HtmAction for the output.
						if (control.HtmAction == ProcessPatching.ProcessPatcher.DecryptResourceString(9936)) 
						{
							control.HtmAction = ProcessPatching.ProcessPatcher.DecryptResourceString(9970);
						}
						if (control.HtmAction == ProcessPatching.ProcessPatcher.DecryptResourceString(10004)) 
						{
							control.HtmAction = ProcessPatching.ProcessPatcher.DecryptResourceString(10062);
						}
						// Image boxes get a fixed ControlTag, ValueFrom 2 is changed to 5, and
						// whitespace-only InnerText is blanked.
						if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.ImageBox) 
						{
							control.ControlTag = ProcessPatching.ProcessPatcher.DecryptResourceString(10116);
							if (control.ValueFrom == 2) 
							{
								control.ValueFrom = 5;
							}
							if (control.InnerText.Trim() == string.Empty) 
							{
								control.InnerText = string.Empty;
							}
						}
						// ValueFrom 0 means none was parsed. Hyperlinks get 5 and select boxes get
						// 1. Command buttons get 5, with InnerText copied from Value, when
						// ControlTag lowercases to a fixed string, and 1 otherwise. Other control
						// kinds keep 0.
						if (control.ValueFrom == 0) 
						{
							if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.Hyperlink) 
							{
								control.ValueFrom = 5;
							}
							else if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.SelectBox) 
							{
								control.ValueFrom = 1;
							}
							else if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.CommandButton) 
							{
								if (!string.IsNullOrEmpty(control.ControlTag)) 
								{
									if (control.ControlTag.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(10122)) 
									{
										control.InnerText = control.Value;
										control.ValueFrom = 5;
									}
									else 
									{
										control.ValueFrom = 1;
									}
								}
								else 
								{
									control.ValueFrom = 1;
								}
							}
						}
						if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.OtherHTMLControl) 
						{
							control.InnerText = control.Value;
						}
						if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.CheckBox) 
						{
							// SelectedIndex follows the lowercased action value: 1 or 2 for two
							// fixed strings, 3 for anything else. This replaces the index
							// SetDefaultAction chose.
							if (actionValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(10138)) 
							{
								control.SelectedIndex = 1;
							}
							else if (actionValue.ToLower() == ProcessPatching.ProcessPatcher.DecryptResourceString(10152)) 
							{
								control.SelectedIndex = 2;
							}
							else 
							{
								control.SelectedIndex = 3;
							}
						}
						else if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.SelectBox) 
						{
							List<TA.TaskMigration.HTMLActionValueCollection> selectValues = new List<TA.TaskMigration.HTMLActionValueCollection>();
							// Unless HtmAction contains a fixed marker, actionValue is split on
							// 0xe1 into separate action values and rejoined with a fixed
							// separator. With the marker, the single value is the local copy of
							// the key in case 0x17. A null HtmAction throws here.
							if (control.HtmAction.IndexOf(ProcessPatching.ProcessPatcher.DecryptResourceString(10170)) < 0) 
							{
								string[] selectItems = actionValue.Split(Convert.ToChar(0xe1));
								actionValue = "";
								foreach (string selectItem in selectItems) 
								{
									TA.TaskMigration.HTMLActionValueCollection itemValue;
									itemValue = default(TA.TaskMigration.HTMLActionValueCollection);
									itemValue.HTMLActionValue = selectItem;
									selectValues.Add(itemValue);
									actionValue = (actionValue.Length == 0) ? selectItem : (actionValue + ProcessPatching.ProcessPatcher.DecryptResourceString(10208) + selectItem);
								}
							}
							else 
							{
								TA.TaskMigration.HTMLActionValueCollection variableValue;
								variableValue = default(TA.TaskMigration.HTMLActionValueCollection);
								variableValue.HTMLActionValue = extractVariable;
								selectValues.Add(variableValue);
								actionValue = extractVariable;
							}
							control.HtmActionVal = selectValues;
						}
						else if (control.ControlIndex == (int)TA.TaskMigration.HTMLControlIndex.Hyperlink) 
						{
							// Hyperlinks are named by their inner text, replacing any parsed
							// ControlName.
							control.ControlName = control.InnerText;
						}
						if (mapControlTag) 
						{
							// MapControlType first copies ControlType back into ControlTag, so the
							// tag is unchanged. Only ControlType and ControlIndex take the mapped
							// kind.
							control.ControlType = control.ControlTag;
							this.MapControlType(control.ControlTag, ref control);
						}
					}
					catch (Exception) 
					{
					}
				}
				new global::Serialization.ControlSerializer();
				{
					// Serialized after every change above, so the output's final segment reflects
					// all defaults and mappings applied.
					string serialized = global::Serialization.ControlSerializer.Serialize(control, typeof(TA.TaskMigration.AAHtmlControl));
					{
						// Each layout is CommandIndex as text, character 220, then label/value
						// pairs separated by character 0xe5, ending with the serialized control.
						// string.Concat writes null as empty, bools as True/False and numbers as
						// digits. mapControlTag takes precedence. Otherwise the local commandIndex
						// picks the layout in the order below, and unmatched numbers fall to the
						// last branch.
						if (mapControlTag) 
						{
							object[] segments = new object[0x1c];
							segments[0] = control.CommandIndex.ToString();
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10214);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(10234);
							segments[6] = control.ControlName;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(10262);
							segments[9] = control.ControlType;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(10290);
							segments[12] = control.ControlIndex;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(10320);
							segments[15] = control.Value;
							segments[0x10] = Convert.ToChar(0xe5);
							segments[0x11] = ProcessPatching.ProcessPatcher.DecryptResourceString(10336);
							segments[0x12] = control.ControlId;
							segments[0x13] = Convert.ToChar(0xe5);
							segments[20] = ProcessPatching.ProcessPatcher.DecryptResourceString(10360);
							segments[0x15] = control.ControlCollIndex;
							segments[0x16] = Convert.ToChar(0xe5);
							segments[0x17] = ProcessPatching.ProcessPatcher.DecryptResourceString(10396);
							segments[0x18] = control.WinTitleforHtmlDoc;
							segments[0x19] = Convert.ToChar(0xe5);
							segments[0x1a] = ProcessPatching.ProcessPatcher.DecryptResourceString(10420);
							segments[0x1b] = serialized;
							result = string.Concat(segments);
						}
						else if (commandIndex == 4) 
						{
							// Command 4 carries the table index, CSV path, append flag, error
							// flag, wait setting and image indicator.
							object[] segments = new object[0x19];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10448);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(10468);
							segments[6] = control.Tableindex;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(10484);
							segments[9] = control.Csvpath;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(10504);
							segments[12] = control.CsvAppendTrueFalse;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(10532);
							segments[15] = control.OnErrorCheckBox;
							segments[0x10] = Convert.ToChar(0xe5);
							segments[0x11] = ProcessPatching.ProcessPatcher.DecryptResourceString(10562);
							segments[0x12] = control.WaitTopageLoad;
							segments[0x13] = Convert.ToChar(0xe5);
							segments[20] = ProcessPatching.ProcessPatcher.DecryptResourceString(10576);
							segments[0x15] = control.IEImageIndicator;
							segments[0x16] = Convert.ToChar(0xe5);
							segments[0x17] = ProcessPatching.ProcessPatcher.DecryptResourceString(10594);
							segments[0x18] = serialized;
							result = string.Concat(segments);
						}
						else if (commandIndex == 7) 
						{
							// Command 7 writes the display strings optionValue and appendValue,
							// not the control's boolean flags.
							object[] segments = new object[0x10];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10622);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(10642);
							segments[6] = control.Csvpath;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(10668);
							segments[9] = optionValue;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(10696);
							segments[12] = appendValue;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(10724);
							segments[15] = serialized;
							result = string.Concat(segments);
						}
						else if (commandIndex == 8) 
						{
							// Command 8 carries only the window title next to the serialized
							// control.
							object[] segments = new object[7];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10752);
							segments[3] = control.WinTitleforHtmlDoc;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(10776);
							segments[6] = serialized;
							result = string.Concat(segments);
						}
						else if (commandIndex == 11) 
						{
							// Command 11 carries URL, value, extract variable and window title.
							object[] segments = new object[0x10];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10804);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(10824);
							segments[6] = control.Value;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(10840);
							segments[9] = control.ExtractVariable;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(10866);
							segments[12] = control.WinTitleforHtmlDoc;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(10890);
							segments[15] = serialized;
							result = string.Concat(segments);
						}
						else if (commandIndex == 12) 
						{
							// Command 12 carries Value and the fixed Tableindex set after parsing.
							object[] segments = new object[10];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10918);
							segments[3] = control.Value;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(10938);
							segments[6] = control.Tableindex;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(10962);
							segments[9] = serialized;
							result = string.Concat(segments);
						}
						else if ((commandIndex == 6) && control.IsSingleExtractData) 
						{
							// Single-extract command 6 carries control type, value, extract
							// variable, both keywords and wait setting.
							object[] segments = new object[25];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(10990);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(11010);
							segments[6] = control.ControlType;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(11038);
							segments[9] = control.Value;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(11054);
							segments[12] = control.ExtractVariable;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(11092);
							segments[15] = control.BeforeKeyword;
							segments[0x10] = Convert.ToChar(0xe5);
							segments[0x11] = ProcessPatching.ProcessPatcher.DecryptResourceString(11124);
							segments[0x12] = control.AfterKeyword;
							segments[0x13] = Convert.ToChar(0xe5);
							segments[20] = ProcessPatching.ProcessPatcher.DecryptResourceString(11154);
							segments[0x15] = control.WaitTopageLoad;
							segments[0x16] = Convert.ToChar(0xe5);
							segments[0x17] = ProcessPatching.ProcessPatcher.DecryptResourceString(11168);
							segments[0x18] = serialized;
							result = string.Concat(segments);
						}
						else if ((commandIndex == 6) && !control.IsSingleExtractData) 
						{
							// Multi-extract command 6 carries only URL and CSV path. Its field
							// list travels inside the serialized EMDSelectedField.
							object[] segments = new object[10];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(11196);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(11220);
							segments[6] = control.Csvpath;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(11240);
							segments[9] = serialized;
							result = string.Concat(segments);
						}
						else if (commandIndex == 3) 
						{
							// Command 3 adds the joined actionValue, the numeric action from
							// GetActionIndex, which is 0 when HtmAction cannot be parsed, and
							// SelectedIndex.
							object[] segments = new object[0x22];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(11268);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(11288);
							segments[6] = control.ControlName;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(11316);
							segments[9] = control.ControlType;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(11344);
							segments[12] = control.ControlIndex;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(11374);
							segments[15] = control.Value;
							segments[0x10] = Convert.ToChar(0xe5);
							segments[0x11] = ProcessPatching.ProcessPatcher.DecryptResourceString(11390);
							segments[0x12] = control.ExtractVariable;
							segments[0x13] = Convert.ToChar(0xe5);
							segments[20] = ProcessPatching.ProcessPatcher.DecryptResourceString(11428);
							segments[0x15] = control.WinTitleforHtmlDoc;
							segments[0x16] = Convert.ToChar(0xe5);
							segments[0x17] = ProcessPatching.ProcessPatcher.DecryptResourceString(11452);
							segments[0x18] = actionValue;
							segments[0x19] = Convert.ToChar(0xe5);
							segments[0x1a] = ProcessPatching.ProcessPatcher.DecryptResourceString(11480);
							segments[0x1b] = this.GetActionIndex(control);
							segments[0x1c] = Convert.ToChar(0xe5);
							segments[0x1d] = ProcessPatching.ProcessPatcher.DecryptResourceString(11498);
							segments[30] = control.SelectedIndex;
							segments[0x1f] = Convert.ToChar(0xe5);
							segments[0x20] = ProcessPatching.ProcessPatcher.DecryptResourceString(11532);
							segments[0x21] = serialized;
							result = string.Concat(segments);
						}
						else 
						{
							// Fallback for commands 0, 1 and any number not matched above,
							// including a record with no command key. optionValue is empty unless
							// the key in case 15 appeared.
							object[] segments = new object[0x10];
							segments[0] = control.CommandIndex.ToString(); 
							segments[1] = Convert.ToChar(220);
							segments[2] = ProcessPatching.ProcessPatcher.DecryptResourceString(11560);
							segments[3] = control.PageURL;
							segments[4] = Convert.ToChar(0xe5);
							segments[5] = ProcessPatching.ProcessPatcher.DecryptResourceString(11580);
							segments[6] = control.FilePath;
							segments[7] = Convert.ToChar(0xe5);
							segments[8] = ProcessPatching.ProcessPatcher.DecryptResourceString(11606);
							segments[9] = optionValue;
							segments[10] = Convert.ToChar(0xe5);
							segments[11] = ProcessPatching.ProcessPatcher.DecryptResourceString(11634);
							segments[12] = appendValue;
							segments[13] = Convert.ToChar(0xe5);
							segments[14] = ProcessPatching.ProcessPatcher.DecryptResourceString(11662);
							segments[15] = serialized;
							result = string.Concat(segments);
						}
						return result;
					}
				}
			}
		}

		
		/// <summary>
		/// Fills ControlType with the enum's string form for the current ControlIndex, but only
		/// when CheckPatchApplicable(72) returns false. Enum.Parse accepts the number's text even
		/// when it names no member. Indexes that are undefined or not listed, such as Label and
		/// TableControl, match no case, so ControlType stays as it was. Errors are swallowed.
		/// </summary>
		private void SetControlTypeFromIndex(ref TA.TaskMigration.AAHtmlControl control)
		{
			if (ProcessPatching.ProcessPatcher.CheckPatchApplicable(72)) { }
			else
			{
				try 
				{
					switch ((TA.TaskMigration.HTMLControlIndex)Enum.Parse(typeof(TA.TaskMigration.HTMLControlIndex), control.ControlIndex.ToString()))
					{
						case TA.TaskMigration.HTMLControlIndex.CheckBox:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.CheckBox);
							break;

						case TA.TaskMigration.HTMLControlIndex.CommandButton:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.CommandButton);
							break;

						case TA.TaskMigration.HTMLControlIndex.Division:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.Division);
							break;

						case TA.TaskMigration.HTMLControlIndex.Hyperlink:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.Hyperlink);
							break;

						case TA.TaskMigration.HTMLControlIndex.ImageBox:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.ImageBox);
							break;

						case TA.TaskMigration.HTMLControlIndex.OtherHTMLControl:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.OtherHTMLControl);
							break;

						case TA.TaskMigration.HTMLControlIndex.PasswordBox:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.PasswordBox);
							break;

						case TA.TaskMigration.HTMLControlIndex.Radio:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.Radio);
							break;

						case TA.TaskMigration.HTMLControlIndex.SelectBox:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.SelectBox);
							break;

						case TA.TaskMigration.HTMLControlIndex.TextArea:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.TextArea);
							break;

						case TA.TaskMigration.HTMLControlIndex.TextBox:
							control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.TextBox);
							break;
					}
				}catch{}
	
			}
		}
		
		/// <summary>
		/// Chooses a default action and action values by control kind, but only when
		/// CheckPatchApplicable(76) returns false. Kinds not listed are left untouched.
		/// </summary>
		private void SetDefaultAction(ref TA.TaskMigration.AAHtmlControl control)
		{
			if (ProcessPatching.ProcessPatcher.CheckPatchApplicable(76)) { }
			else
			{
				switch (control.ControlIndex)
				{
					// ControlIndex is overwritten with 4. Value becomes the single action value,
					// and SelectedIndex is 1 when IsChecked, else 2. For command 3 on a check box,
					// BuildCommandString later recomputes SelectedIndex from that value.
					case (int)TA.TaskMigration.HTMLControlIndex.CheckBox:
						{
							List<TA.TaskMigration.HTMLActionValueCollection> checkValues;
							TA.TaskMigration.HTMLActionValueCollection checkValue;
							checkValues = new List<TA.TaskMigration.HTMLActionValueCollection>();
							checkValue = default(TA.TaskMigration.HTMLActionValueCollection);
							control.ControlIndex = 4;
							checkValue.HTMLActionValue = control.Value;
							checkValues.Add(checkValue);
							control.HtmActionVal = checkValues;
							control.HtmAction = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlAction.SetCheckBoxStatus);
							if (control.IsChecked)
							{
								control.IsChecked = true;
								control.SelectedIndex = 1;
							}
							else
							{
								control.IsChecked = false;
								control.SelectedIndex = 2;
							}
							
							break;
						}
					case (int)TA.TaskMigration.HTMLControlIndex.ImageBox:
					case (int)TA.TaskMigration.HTMLControlIndex.Hyperlink:
					case (int)TA.TaskMigration.HTMLControlIndex.CommandButton:
					case (int)TA.TaskMigration.HTMLControlIndex.Label:
					case (int)TA.TaskMigration.HTMLControlIndex.OtherHTMLControl:
					case (int)TA.TaskMigration.HTMLControlIndex.TableControl:
					case (int)TA.TaskMigration.HTMLControlIndex.Division:
						// Click-style controls get only an action. HtmActionVal is left as it was,
						// so a control without a parsed list falls back to Value as its action
						// value.
						control.HtmAction = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlAction.PerformOnClick);
						break;

					case (int)TA.TaskMigration.HTMLControlIndex.Radio:
						control.HtmAction = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlAction.SelecttheRadioButton);
						break;

					case (int)TA.TaskMigration.HTMLControlIndex.SelectBox:
						{
							// Select boxes get a select-by-text action whose single value is
							// Value, with null turned into an empty string.
							control.HtmAction = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlAction.SelectItemByText);
							List<TA.TaskMigration.HTMLActionValueCollection> selectValues;
							TA.TaskMigration.HTMLActionValueCollection selectValue;
							selectValues = new List<TA.TaskMigration.HTMLActionValueCollection>();
							selectValue = default(TA.TaskMigration.HTMLActionValueCollection);
							selectValue.HTMLActionValue = control.Value ?? "";
							selectValues.Add(selectValue);
							control.HtmActionVal = selectValues;
							break;
						}
					case (int)TA.TaskMigration.HTMLControlIndex.PasswordBox:
					case (int)TA.TaskMigration.HTMLControlIndex.TextBox:
					case (int)TA.TaskMigration.HTMLControlIndex.TextArea:
						{
							// Text-entry kinds get a set-text action holding Value, with null
							// turned into an empty string.
							control.HtmAction = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlAction.SetText);
							List<TA.TaskMigration.HTMLActionValueCollection> textValues;
							TA.TaskMigration.HTMLActionValueCollection textValue;
							textValues = new List<TA.TaskMigration.HTMLActionValueCollection>();
							textValue = default(TA.TaskMigration.HTMLActionValueCollection);
							textValue.HTMLActionValue = control.Value ?? "";
							textValues.Add(textValue);
							control.HtmActionVal = textValues;
							break;
						}
				}
			}
		}

		/// <summary>
		/// Runs only when CheckPatchApplicable(80) returns true, the opposite sense of the checks
		/// in the two helpers above. It maps the lowercased control.ControlType, not the inputType
		/// argument, through TagIndexes. inputType is read only for the tag at index 3. A tag
		/// missing from the table makes the control OtherHTMLControl.
		/// </summary>
		private void MapControlType(string inputType, ref TA.TaskMigration.AAHtmlControl control)
		{
			
			if (ProcessPatching.ProcessPatcher.CheckPatchApplicable(80))
			{
				try 
				{
					// ControlTag keeps the original type text before ControlType is replaced. A
					// null ControlType throws at ToLower, and the catch leaves only this copy
					// done.
					control.ControlTag = control.ControlType;
					string tagLower = control.ControlType.ToLower();
					if (LookupTables.TagIndexes == null)
					{
						// Capacity 8 matches the 8 entries. Like FieldNameIndexes, it is built once and
						// matched against lowercased text.
						Dictionary<string, int> tagIndexes = new Dictionary<string, int>(8);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11690), 0);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11700), 1);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11706), 2);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11716), 3);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11730), 4);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11750), 5);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11766), 6);
						tagIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11790), 7);
						LookupTables.TagIndexes = tagIndexes;
					}
					int tagIndex;
					if (LookupTables.TagIndexes.TryGetValue(tagLower, out tagIndex))
					{
						switch (tagIndex)
						{
							case 0:
								control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.ImageBox);
								control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.ImageBox;
								return;

							case 1:
								control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.Hyperlink);
								control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.Hyperlink;
								return;

							case 2:
								control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.Division);
								control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.Division;
								return;
				
							case 3:
								{
									// Tag index 3 is refined by input type: indexes 0 and 1 give a
									// text box, 2 a password box, 3 a check box, 4 a radio button,
									// and 5 to 9 a command button. An unknown input type returns
									// without changes, unlike an unknown tag.
									string inputLower = inputType.ToLower();
									if (LookupTables.InputTypeIndexes == null)
									{
										Dictionary<string, int> inputIndexes = new Dictionary<string, int>(10);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11806), 0);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11824), 1);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11836), 2);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11856), 3);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11876), 4);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11890), 5);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11906), 6);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11920), 7);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11936), 8);
										inputIndexes.Add(ProcessPatching.ProcessPatcher.DecryptResourceString(11948), 9);
										LookupTables.InputTypeIndexes = inputIndexes;
									}
									int inputIndex;
									if (LookupTables.InputTypeIndexes.TryGetValue(inputLower, out inputIndex))
									{
										switch (inputIndex)
										{
											case 0:
											case 1:
												control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.TextBox);
												control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.TextBox;
												break;

											case 2:
												control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.PasswordBox);
												control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.PasswordBox;
												break;

											case 3:
												control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.CheckBox);
												control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.CheckBox;
												break;

											case 4:
												control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.Radio);
												control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.Radio;
												break;

											case 5:
											case 6:
											case 7:
											case 8:
											case 9:
												control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.CommandButton);
												control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.CommandButton;
												break;
										}
									}
									return;
								}

							case 4:
								control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.TextArea);
								control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.TextArea;
								return;

							case 5:
							case 6:
								control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.SelectBox);
								control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.SelectBox;
								return;

							case 7:
								control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.CommandButton);
								control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.CommandButton;
								return;
						}
					}
					// Reached only when the lowercased type text is not in TagIndexes.
					control.ControlType = TA.TaskMigration.WebStringEnum.GetStringValue(TA.TaskMigration.HTMLControlIndex.OtherHTMLControl);
					control.ControlIndex = (int)TA.TaskMigration.HTMLControlIndex.OtherHTMLControl;
				}catch{}
	
			}
		}

		/// <summary>
		/// Removes every occurrence of a fixed string from HtmAction and parses the rest as an
		/// HTMLControlAction name, case-sensitively; numeric text is also accepted. Each listed
		/// action returns its own numeric value. A parsed value that is not listed, a null
		/// HtmAction or unparsable text gives 0.
		/// </summary>
		private int GetActionIndex(TA.TaskMigration.AAHtmlControl control)
		{
			try 
			{
				switch ((TA.TaskMigration.HTMLControlAction)Enum.Parse(typeof(TA.TaskMigration.HTMLControlAction), control.HtmAction.Replace(ProcessPatching.ProcessPatcher.DecryptResourceString(11962), "")))
				{
					case TA.TaskMigration.HTMLControlAction.GetText:
						return (int)TA.TaskMigration.HTMLControlAction.GetText;

					case TA.TaskMigration.HTMLControlAction.GetCheckBoxStatus:
						return (int)TA.TaskMigration.HTMLControlAction.GetCheckBoxStatus;

					case TA.TaskMigration.HTMLControlAction.GetItemByIndex:
						return (int)TA.TaskMigration.HTMLControlAction.GetItemByIndex;

					case TA.TaskMigration.HTMLControlAction.GetRadioButtonStatus:
						return (int)TA.TaskMigration.HTMLControlAction.GetRadioButtonStatus;

					case TA.TaskMigration.HTMLControlAction.GetSelectedIndex:
						return (int)TA.TaskMigration.HTMLControlAction.GetSelectedIndex;

					case TA.TaskMigration.HTMLControlAction.GetSelectedItem:
						return (int)TA.TaskMigration.HTMLControlAction.GetSelectedItem;

					case TA.TaskMigration.HTMLControlAction.GetTotalItem:
						return (int)TA.TaskMigration.HTMLControlAction.GetTotalItem;

					case TA.TaskMigration.HTMLControlAction.GetURL:
						return (int)TA.TaskMigration.HTMLControlAction.GetURL;

					case TA.TaskMigration.HTMLControlAction.PerformOnClick:
						return (int)TA.TaskMigration.HTMLControlAction.PerformOnClick;

					case TA.TaskMigration.HTMLControlAction.RightClickOnContextMenu:
						return (int)TA.TaskMigration.HTMLControlAction.RightClickOnContextMenu;

					case TA.TaskMigration.HTMLControlAction.SelectItemByIndex:
						return (int)TA.TaskMigration.HTMLControlAction.SelectItemByIndex;

					case TA.TaskMigration.HTMLControlAction.SelectItemByText:
						return (int)TA.TaskMigration.HTMLControlAction.SelectItemByText;

					case TA.TaskMigration.HTMLControlAction.SelecttheRadioButton:
						return (int)TA.TaskMigration.HTMLControlAction.SelecttheRadioButton;

					case TA.TaskMigration.HTMLControlAction.SetCheckBoxStatus:
						return (int)TA.TaskMigration.HTMLControlAction.SetCheckBoxStatus;

					case TA.TaskMigration.HTMLControlAction.SetText:
						return (int)TA.TaskMigration.HTMLControlAction.SetText;

					case TA.TaskMigration.HTMLControlAction.AppendText:
						return (int)TA.TaskMigration.HTMLControlAction.AppendText;
				}
				return 0;
			}catch{}
			return 0;
		}
	}

}
