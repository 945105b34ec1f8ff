/*
 * Reads a test script into a flat list of ScriptLine objects, then turns the lines into commands.
 * LoadScript optionally passes the stream through an aliases composer, inlines #IncludeFile
 * targets recursively, and drops blank and comment lines. ParseTest resets its state, loads the
 * lines and walks them with an index. Each prefixed line goes to ProcessCommand, which picks a
 * type from the registered maps; the loop then resumes after the last line the command reports.
 * #IfDef/#EndIf blocks attach application names to the commands inside them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.EasyTest.Framework.Commands;


namespace DevExpress.EasyTest.Framework {
	public class ScriptParser : IRegisterCommand {
        const string IfDefSignature = "#IfDef";
        const string EndIfSignature = "#EndIf";

		ScriptStringList scriptLines = new ScriptStringList();
		TestParameters testParameters = new TestParameters();
		CommandCollection preconditionalCommands = new CommandCollection();
		CommandCollection commands = new CommandCollection();
		/// <summary>
		/// Maps the name that follows the prefix character to the Command type created for it.
		/// </summary>
		Dictionary<string, Type> registredCommands = new Dictionary<string, Type>();
		/// <summary>
		/// Separate map for test-parameter names; commands built from it go to PreconditionCommands
		/// rather than Commands.
		/// </summary>
		Dictionary<string, Type> parameterCommandCreators = new Dictionary<string, Type>();
        /// <summary>
        /// Read-only stream that still lets other readers open the file; LoadScript uses it for
        /// every include, and subclasses can supply streams another way.
        /// </summary>
        protected virtual Stream CreateStream(string fileName) {
			return new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
		}
		public ScriptParser() {
			RegisterDefaultCommand();
			parameterCommandCreators.Add("Application", typeof(ApplicationTestParameter));
			parameterCommandCreators.Add("Timeout", typeof(TimeoutTestParameter));
			parameterCommandCreators.Add("RestoreDB", typeof(DBToRestoreTestParameter));
			parameterCommandCreators.Add("DropDB", typeof(DropDBTestParameter));
			parameterCommandCreators.Add("Precondition", typeof(PreconditionParameter));
		}
        /// <summary>
        /// Only trailing whitespace is trimmed, because parameter lines must keep their leading
        /// space. Dropped blank and ';' lines still advance lineIndex, so positions match the
        /// physical file. Each include restarts numbering at zero under its own file name, while
        /// the main script has no file name.
        /// </summary>
        private void LoadScript(Stream scriptStream, string fileName, AliasesComposer aliasesComposer) {
			if(aliasesComposer != null) {
				scriptStream = aliasesComposer.Compose(scriptStream);
			}
			StreamReader sr = new StreamReader(scriptStream, Encoding.UTF8);
			string line = "";
            int lineIndex = 0;
            while(sr.Peek() > -1) {
                line = sr.ReadLine();
                line = line.TrimEnd();
                if(line.StartsWith("#IncludeFile")) {
                    int spacePos = line.IndexOf(" ");
                    // The name is the text after the first space; a name not found relative to the
                    // working directory is taken under ScriptsPath.
                    string includeFileName = line.Remove(0, spacePos + 1).Trim();
                    if(!File.Exists(includeFileName)) {
                        string newIncludeFileName = System.IO.Path.Combine(testParameters.ScriptsPath, includeFileName);
                        includeFileName = newIncludeFileName;
                    }
                    // Included lines are inserted at this point, in order, and pass through the
                    // same aliases composer.
                    LoadScript(CreateStream(includeFileName), includeFileName, aliasesComposer);
                } else if(line != "" && !line.StartsWith(";")) {
                    scriptLines.Add(new ScriptLine(line, new PositionInScript(lineIndex, fileName)));
                }
                lineIndex++;
            }
        }

        /// <summary>
        /// Registered commands are checked first, then parameter creators, then CustomCommand if
        /// allowed, so a registered name hides a parameter of the same name. The command joins its
        /// collection before ParseCommand runs. Application names and, if requested, application
        /// options are set afterwards.
        /// </summary>
        Command ProcessCommand(string commandSignature, 
                        string[] applicationNames, int scriptLineIndex, bool allowCustomCommand, TestApplication applicationOptions) {
			Command result = null;
            // Each command gets the whole line list and its start index, so one command can cover
            // several lines.
            CommandCreationParam param = new CommandCreationParam(scriptLines, scriptLineIndex, TestParameters);
			Type type = null;
			if (registredCommands.TryGetValue(commandSignature, out type)) {
                result = (Command)Activator.CreateInstance(type);
                Commands.Add(result);                
                result.ParseCommand(param);
            }
			if (result == null && parameterCommandCreators.TryGetValue(commandSignature, out type)) {
                result = (Command)Activator.CreateInstance(type);
                PreconditionCommands.Add(result);
                result.ParseCommand(param);
			}
			if (allowCustomCommand && result == null) {
				result = new CustomCommand();
				Commands.Add(result);
				result.ParseCommand(param);
			}
			if (result != null) {
				result.ApplicationNames = applicationNames;
			}
            if(result is IRequireApplicationOptions) {
                ((IRequireApplicationOptions)result).SetApplicationOptions(applicationOptions);
            }
			return result;
		}

        /// <summary>
        /// A null application name selects the default scenario, in which unrecognized commands are
        /// accepted without warnings.
        /// </summary>
        public virtual void ParseTest(Stream scriptStream, AliasesComposer aliasesComposer, string scriptsPath, TestApplication applicationOptions) {
            ParseTest(scriptStream, aliasesComposer, scriptsPath, null, applicationOptions);
        }
        public virtual void ParseTest(Stream scriptStream, AliasesComposer aliasesComposer, string scriptsPath, string applicationName, TestApplication applicationOptions) {
            bool defaultScenario = applicationName == null;
            commands.Clear();
            preconditionalCommands.Clear();

			Regex re = new Regex(@"^(\*|#|;|!)(?<ActionName>[^\s]+)");
			int i = 0;

			// Every setting except TimeLimit starts fresh. ScriptsPath must be set before
			// LoadScript, which resolves include files against it.
			TestParameters newTestParameters = new TestParameters();
			newTestParameters.TimeLimit = testParameters.TimeLimit;
			testParameters = newTestParameters;
			if(String.IsNullOrEmpty(scriptsPath)) {
				testParameters.ScriptsPath = Path.GetDirectoryName(Application.ExecutablePath);
			} else {
				testParameters.ScriptsPath = scriptsPath;
			}

            scriptLines.Clear();

			LoadScript(scriptStream, null, aliasesComposer);

            List<string> parameterAppNames = new List<string>();

            // True between #IfDef and #EndIf. Commands in such a block receive parameterAppNames;
            // commands outside any block receive an empty array.
            bool isIfDefScope = false;
            while(i < scriptLines.Count) {
                string currentLine = scriptLines[i].Line;
                // Found anywhere in the line. '#IfDef Win, Web' gives Win and Web, with empty
                // entries dropped. Each name must already be in TestParameters.ApplicationNames,
                // which is new for each call.
                if(currentLine.IndexOf(IfDefSignature) != -1) {
                    if(isIfDefScope) throw new ParserException(string.Format("The nested {0} is not allowed", IfDefSignature),
                        new PositionInScript(i));
                    i++;
                    parameterAppNames.Clear();
                    string commandParams = currentLine.Replace(IfDefSignature, "");
                    foreach(string appNameParam in commandParams.Split(',')) {
                        if(!string.IsNullOrEmpty(appNameParam.Trim())) parameterAppNames.Add(appNameParam.Trim());
                    }
                    foreach(string appName in parameterAppNames) {
                        if(!TestParameters.ApplicationNames.Contains(appName)) {
                            throw new ParserException(
                                string.Format("The {0} command has invalid application name parameter. The '{1}' can't be found in the declarated applications list: {2}.",
                                IfDefSignature, appName, string.Join(", ", TestParameters.ApplicationNames.ToArray())));
                        }
                    }
                    isIfDefScope = true;
                    continue;
                }
                // An #EndIf outside a block just clears the names, without error.
                if(currentLine.IndexOf(EndIfSignature) != -1) {
                    i++;
                    parameterAppNames.Clear();
                    isIfDefScope = false;
                    continue;
                }
                // A line needs one of * # ; ! followed by a name up to the first whitespace, so
                // '*Action Save' gives Action.
                Match m = re.Match(currentLine);
                if(m.Success){
                    Command command = ProcessCommand(m.Groups["ActionName"].ToString(), parameterAppNames.ToArray(), i, true, applicationOptions);
					// In an application-specific run, an unknown command outside any block throws.
					// Inside a block it is logged only when the block names this application, and
					// skipped either way. ProcessCommand has already added it to Commands.
					if(command is CustomCommand && !defaultScenario) {
                        if(parameterAppNames.Count == 0) {
                            throw new WarningException(string.Format("Unrecognized command: '{0}'", m.Groups["ActionName"]), scriptLines[i].Position);
                        } else {
                            if(parameterAppNames.Contains(applicationName)) Logger.Instance.Exception(new EasyTest.Framework.WarningException(
                                    string.Format("Unrecognized command: '{0}'", m.Groups["ActionName"]), scriptLines[i].Position));
                            i = command.EndLineIndex + 1;
                        }
					} else if(command != null) {
						// Skips past the lines the command consumed.
						i = command.EndLineIndex + 1;
					}
				}
                else {
                    // The line was not consumed by a preceding command. The hint about the leading
                    // space is added only when the prefix character is missing.
                    string errorText = "Syntax error";
                    if(!new Regex(@"^(\*|#|;|!)").Match(currentLine).Success) {
                        errorText += ", a parameter name must be prefixed by a single white space";
                    }
                    throw new ParserException(errorText, scriptLines[i].Position);
				}
			}
		}
		public TestParameters TestParameters{
			get{ return testParameters; }
		}
		public CommandCollection Commands{
			get{ return commands; }
		}
		public CommandCollection PreconditionCommands {
			get { return preconditionalCommands; }
		}
		/// <summary>
		/// CreateScriptParser lets subclasses return their own type. The maps registered by its
		/// constructor are replaced with copies of this parser's maps, and each list with its own
		/// Clone result.
		/// </summary>
		protected internal virtual ScriptParser Clone() {
			ScriptParser result = CreateScriptParser();
			result.scriptLines = scriptLines.Clone();
			result.testParameters = testParameters.Clone();
			result.preconditionalCommands = preconditionalCommands.Clone();
			result.commands = commands.Clone();
			result.registredCommands = CloneDictionary<string, Type>(registredCommands);
			result.parameterCommandCreators = CloneDictionary<string, Type>(parameterCommandCreators);
			return result;
		}
		protected virtual ScriptParser CreateScriptParser() {
			return new ScriptParser();
		}
		private Dictionary<T1, T2> CloneDictionary<T1, T2>(Dictionary<T1, T2> dictionary) {
			Dictionary<T1, T2> result = new Dictionary<T1, T2>();
			foreach(KeyValuePair<T1, T2> pair in dictionary) {
				result.Add(pair.Key, pair.Value);
			}
			return result;
		}
		private void RegisterDefaultCommand() {
			registredCommands.Add("Action", typeof(ActionCommand));
			registredCommands.Add("OptionalAction", typeof(OptionalActionCommand));
			registredCommands.Add("FillForm", typeof(FillFormCommand));
			registredCommands.Add("CheckFieldValues", typeof(CheckFieldValuesCommand));
			registredCommands.Add("HandleDialog", typeof(HandleDialogCommand));
			registredCommands.Add("CheckActionsHint", typeof(CheckActionsHintCommand));
			registredCommands.Add("ActionAvailable", typeof(ActionAvailableCommand));
			registredCommands.Add("ActionVisible", typeof(ActionVisibleCommand));
			registredCommands.Add("FieldVisible", typeof(FieldVisibleCommand));
			registredCommands.Add("ExecuteEditorAction", typeof(ExecuteEditorActionCommand));
			registredCommands.Add("CheckActionValue", typeof(CheckActionValueCommand));
			registredCommands.Add("Sleep", typeof(SleepCommand));
			registredCommands.Add("ProcessRecord", typeof(ProcessRecordCommand));
			registredCommands.Add("FillRecord", typeof(FillRecordCommand));
			registredCommands.Add("EditRecord", typeof(EditRecordCommand));
			registredCommands.Add("CheckTable", typeof(CheckTableCommand));
			registredCommands.Add("SelectRecords", typeof(SelectRecordsCommand));
			registredCommands.Add("UnselectRecords", typeof(UnselectRecordsCommand));
			registredCommands.Add("ClearSelection", typeof(ClearSelectionCommand));
			registredCommands.Add("CheckTableSelection", typeof(CheckTableSelectionCommand));
			registredCommands.Add("ExecuteTableAction", typeof(ExecuteTableActionCommand));
			registredCommands.Add("ExecuteColumnEditorAction", typeof(ExecuteColumnEditorActionCommand));
			registredCommands.Add("ReopenApplication", typeof(ReopenApplicationCommand));
			registredCommands.Add("OpenApplication", typeof(OpenApplicationCommand));
			registredCommands.Add("CompareScreenshot", typeof(CompareScreenshotCommand));
			registredCommands.Add("SetActiveWindowSize", typeof(SetActiveWindowSizeCommand));
			registredCommands.Add("ActivateApplicationWindow", typeof(ActivateApplicationWindowCommand));
			registredCommands.Add("CompareFiles", typeof(CompareFilesCommand));
			registredCommands.Add("CheckFileExists", typeof(CheckFileExistsCommand));
			registredCommands.Add("CheckTableAction", typeof(CheckTableActionCommand));
			registredCommands.Add("DeleteFile", typeof(DeleteFileCommand));
			registredCommands.Add("CopyFile", typeof(CopyFileCommand));
			registredCommands.Add("SetStringCompareMode", typeof(SetStringCompareModeCommand));
        }
		/// <summary>
		/// Assigns by key, so re-registering any name, including a default, replaces its type
		/// instead of throwing.
		/// </summary>
		public void RegisterCommand(string signature, Type commandType) {
			registredCommands[signature] = commandType;
		}
		/// <summary>
		/// Restores exactly the default set, undoing added and replaced registrations; parameter
		/// creators are left unchanged.
		/// </summary>
		public void ClearAdditionalCommands() {
			registredCommands.Clear();
			RegisterDefaultCommand();
		}
	}
}
