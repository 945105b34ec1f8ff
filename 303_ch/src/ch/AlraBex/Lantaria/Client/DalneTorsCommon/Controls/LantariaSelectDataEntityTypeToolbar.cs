/*
 * Filter toolbar with one drop-down per group of data types and one per DataDomain value. Each
 * drop-down's Checked state is its visibility. Its Tag holds either the group's list of DataType
 * values or a DataDomain, and that Tag type tells the two kinds apart in every lookup. Each
 * drop-down has Show and Hide children tagged true and false. A click on a child that changes the
 * parent's state updates it and raises DataEntityTypeSelectionChanged, with keys of runtime type
 * and value name. The UpdateDataEntityTypeVisibility overloads set states from code without
 * raising the event, and the Get methods read them back as dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	[ToolboxItem(true)]
	public class LantariaSelectDataEntityTypeToolbar : NDockingToolbar
	{
		private IContainer components;

		/// <summary>
		/// Raised with mode Availability, and only from Show or Hide clicks that actually change a
		/// parent's state.
		/// </summary>
		public event EventHandler<DataEntityTypeSelectionChangeEventArgs> DataEntityTypeSelectionChanged;

		public LantariaSelectDataEntityTypeToolbar()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.SuspendLayout();
			// 
			// toolbar settings
			// 
			AllowDelete = false;
			this.HasPendantCommand = false;

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each call appends commands and removes none. Groups whose list contains Event or
		/// Undefined are skipped. The label is the system name of the list's first type, or the
		/// dictionary key when the list is empty.
		/// </summary>
		public void InitializeDataEntityTypeCommands(Dictionary<string, List<DataType>> dataTypesDict)
		{
			foreach (var dataTypeObj in dataTypesDict.Keys)
			{
                if (dataTypesDict[dataTypeObj].Contains(DataType.Event) ||
                dataTypesDict[dataTypeObj].Contains(DataType.Undefined))
                {
                    continue;
                }

                var dataTypeName = dataTypesDict[dataTypeObj].Count > 0
                    ? DataTypeHelper.GetSystemName(dataTypesDict[dataTypeObj][0])
                    : dataTypeObj;

                var dataTypeCommand = CreateDataTypeCommand(dataTypeName, dataTypesDict[dataTypeObj]);

                // Every command starts checked, so everything starts visible.
                dataTypeCommand.Checked = true;
                Commands.Add(dataTypeCommand);
            }


            bool firstDataDomainCmd = true;
			// Enum.GetValues returns members sorted by underlying value, which sets the button
			// order.
			foreach (DataDomain dataDomain in Enum.GetValues(typeof(DataDomain)))
			{
				NCommand cmd = CreateDataDomainCommand(dataDomain);

				cmd.Checked = true;
				// Assigned after creation, this replaces the Overall-based BeginGroup set in
				// CreateDataDomainCommand, so only the first domain command starts a group.
				cmd.Properties.BeginGroup = firstDataDomainCmd;
				this.Commands.Add(cmd);
				firstDataDomainCmd = false;
			}
		}

		private NCommand CreateDataTypeCommand(string dataTypeName, List<DataType> dataTypes)
		{
			NCommand parentCommand = new NCommand
			{
				Properties =
				{
					ImageList = PhotoStock.Instance.EntityTypeCellImages,
					ImageIndex = PhotoStock.GetImageIndex(dataTypes[0]),
					Text = LocalizationHelper.GetString("DataEntity_FilterCommand_MainText", dataTypeName),
					MenuOptions = { ColumnOnLeft = false },
					TooltipImage = false,
					TooltipText = LocalizationHelper.GetString("DataEntity_FilterCommand_Tooltip", dataTypeName)
				}
			};

			NCommand cmdShow = new NCommand
			{
				Properties =
				{
					Tag = true,
					Text = LocalizationHelper.GetString("DataEntity_FilterCommand_Show", dataTypeName)
				}
			};
			// The handler casts this Tag to bool: true means show, false means hide.
			cmdShow.Click += OnTypeCommandClicked;

			NCommand cmdHide = new NCommand
			{
				Properties =
				{
					Tag = false,
					Text = LocalizationHelper.GetString("DataEntity_FilterCommand_Hide", dataTypeName)
				}
			};
			cmdHide.Click += OnTypeCommandClicked;

			parentCommand.Commands.AddRange((new NCommand[] { cmdShow, cmdHide }));
			parentCommand.Properties.TooltipImage = false;
			// Holds the caller's list object, which FindEntityCommand and
			// GetDataTypeSelectionState search.
			parentCommand.Properties.Tag = dataTypes;

			return parentCommand;
		}

		private NCommand CreateDataDomainCommand(DataDomain dataDomain)
		{
			string dataDomainName = LocalizationHelper.GetString(dataDomain);

			NCommand parentCommand = new NCommand
			{
				Properties =
				{
					ImageList = PhotoStock.Instance.DataDomainImages,
					ImageIndex = PhotoStock.GetImageIndex(dataDomain),
					MenuOptions = { ColumnOnLeft = false },
					Text = LocalizationHelper.GetString("DataEntity_FilterCommand_MainText", dataDomainName),
					TooltipImage = false,
					TooltipText = LocalizationHelper.GetString("DataEntity_FilterCommand_Tooltip", dataDomainName),
					BeginGroup = (dataDomain == DataDomain.Overall)
				}
			};

			NCommand cmdShow = new NCommand
			{
				Properties =
				{
					Tag = true,
					Text = LocalizationHelper.GetString("DataEntity_FilterCommand_Show", dataDomainName)
				}
			};
			cmdShow.Click += OnTypeCommandClicked;

			NCommand cmdHide = new NCommand
			{
				Properties =
				{
					Tag = false,
					Text = LocalizationHelper.GetString("DataEntity_FilterCommand_Hide", dataDomainName)
				}
			};
			cmdHide.Click += OnTypeCommandClicked;

			parentCommand.Commands.AddRange((new NCommand[] { cmdShow, cmdHide }));
			parentCommand.Properties.TooltipImage = false;
			// This boxed DataDomain marks domain commands for their lookup and state methods.
			parentCommand.Properties.Tag = dataDomain;

			return parentCommand;
		}

		/// <summary>
		/// Does nothing when no command's list contains the type.
		/// </summary>
		public void UpdateDataEntityTypeVisibility(DataType dataType, bool visible)
		{
            NCommand cmd = FindEntityCommand(dataType);
			if (cmd != null)
			{
				cmd.Checked = visible;
			}
		}

		public void UpdateDataEntityTypeVisibility(DataDomain dataDomain, bool visible)
		{
			NCommand cmd = FindEntityCommand(dataDomain);
			if (cmd != null)
			{
				cmd.Checked = visible;
			}
		}

		private NCommand FindEntityCommand(DataType dataType)
		{
			// The "as IList" cast drops domain commands; the first command whose list contains the
			// type wins.
			var entityCmd = this.Commands.Cast<NCommand>()
										 .Select(cmd => new { cmd, dataTypes = cmd.Properties.Tag as IList<DataType> })
										 .Where(c => c.dataTypes != null && c.dataTypes.Contains(dataType))
										 .Select(c => c.cmd)
										 .FirstOrDefault();
			return entityCmd;
		}

		private NCommand FindEntityCommand(DataDomain dataDomain)
		{
			// The "is" test comes before unboxing, so list-tagged commands never reach the cast.
			return this.Commands.Cast<NCommand>().FirstOrDefault(cmd => cmd.Properties.Tag is DataDomain &&
																		(DataDomain)cmd.Properties.Tag == dataDomain);
		}

		public Dictionary<DataType, bool> GetDataTypeSelectionState()
		{
			Dictionary<DataType, bool> dataTypeSelectState = new Dictionary<DataType, bool>();

			foreach (NCommand dataTypeCmd in this.Commands)
			{
				var dataTypes = dataTypeCmd.Properties.Tag as IList<DataType>;
				if (dataTypes != null)
				{
					foreach (var dataType in dataTypes)
					{
						// Add throws on a duplicate key, so each type must appear in only one
						// command's list.
						dataTypeSelectState.Add(dataType, dataTypeCmd.Checked);
					}
				}
			}

			return dataTypeSelectState;
		}

		public Dictionary<DataDomain, bool> GetDataDomainSelectionState()
		{
			// ToDictionary also throws on duplicates, which would happen if
			// InitializeDataEntityTypeCommands ran twice.
			return this.Commands.Cast<NCommand>()
					.Where(cmd => cmd.Properties.Tag is DataDomain)
										 .ToDictionary(cmd => (DataDomain)cmd.Properties.Tag, cmd => cmd.Checked);
		}



		private void NotifyDataEntityTypeSelectionChanged(Dictionary<KeyValuePair<Type, string>, bool> eventArgs)
		{
			if (this.DataEntityTypeSelectionChanged != null)
			{
				this.DataEntityTypeSelectionChanged(this,
													new DataEntityTypeSelectionChangeEventArgs(DataEntityTypeChangeMode.Availability,
																								eventArgs));
			}
		}

		public void SetReadOnly(bool readOnly)
		{
			foreach (NCommand cmd in this.Commands)
			{
				// Only top-level commands are switched; their children are not touched directly.
				cmd.Enabled = !readOnly;
			}
		}

		private void DeregisterChildCommandEvents()
		{
			// Only direct children of top-level commands are unhooked, which covers every Show or
			// Hide command these factories build.
			var childCmds = this.Commands.Cast<NCommand>()
											.SelectMany(cmd => cmd.Commands.Cast<NCommand>());
			foreach (var childCmd in childCmds)
			{
				childCmd.Click -= OnTypeCommandClicked;
			}
		}

		public void DisposeChildCommands()
		{
			DeregisterChildCommandEvents();
			// Handlers are detached before the children are disposed.
			Commands.DisposeChildren();
		}

		protected override void Dispose(bool disposing)
		{
			DeregisterChildCommandEvents();

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void OnTypeCommandClicked(object sender, CommandEventArgs e)
		{
			// click on subcommand means change in parent command
			if (e.Command != null && e.Command.ParentCommand != null &&
				e.Command.ParentCommand.Properties.Tag != null)
			{
				object dataTypeObj = e.Command.ParentCommand.Properties.Tag;
				bool showType = (bool)e.Command.Properties.Tag;

				// Clicking Show on a drop-down that is already visible changes nothing and raises
				// no event.
				if (e.Command.ParentCommand.Checked != showType)
				{
					e.Command.ParentCommand.Checked = showType;
					Dictionary<KeyValuePair<Type, string>, bool> eventArgs = new Dictionary<KeyValuePair<Type, string>, bool>();

					var dataTypes = dataTypeObj as IList<DataType>;
					if (dataTypes != null)
					{
						foreach (var type in dataTypes)
						{
							// Hiding a group whose list has two types yields two entries, each
							// keyed by runtime type and name, both false.
							eventArgs.Add(new KeyValuePair<Type, string>(type.GetType(), type.ToString()), showType);
						}
					}
					else
					{
						// A domain parent yields one entry, keyed by its enum type and member
						// name.
						eventArgs.Add(new KeyValuePair<Type, string>(dataTypeObj.GetType(), dataTypeObj.ToString()), showType);
					}
					this.NotifyDataEntityTypeSelectionChanged(eventArgs);
				}
			}
		}
	}

}
