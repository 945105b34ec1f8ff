using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Core;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Configurators.Services.Core.ActionBar;
using ch.AlraBex.Lantaria.Configurators.Services.Core.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.Service.OpcBrowserService;
using ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Device;
using ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Services.OpcUaBrowserService;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard;
using Prism.Ioc;
using Prism.Modularity;
using Xunit;

namespace Lantaria.Tests
{
	public class ConfiguratorsCommonTests
	{
		private sealed class SaveHandler : ICommandHandler
		{
			public static int Saves;

			private readonly AsyncDelegateCommand _saveCommand = new AsyncDelegateCommand(async () =>
			{
				await Task.Yield();
				Saves++;
			});

			public void RegisterCommands() => GlobalCommands.SaveCommand.RegisterCommand(_saveCommand);

			public void UnregisterCommands() => GlobalCommands.SaveCommand.UnregisterCommand(_saveCommand);
		}

		private sealed class Initializer : CommandsInitializer
		{
			public Initializer(IContainerExtension container)
				: base(container)
			{
				RegisterCommandsHandler<ICommandHandler, SaveHandler>(nameof(SaveHandler));
			}
		}

		private sealed class SelectionAction : BaseDelegateAction
		{
			private readonly bool _needsSelection;

			public SelectionAction(Guid category, bool needsSelection)
				: base(category, needsSelection.ToString(), null)
			{
				_needsSelection = needsSelection;
			}

			public override bool IsCompatible(IEnumerable<IConfigurationNode> targetConfigurationNodes) => targetConfigurationNodes.Any() == _needsSelection;

			public override bool CanBeExecuted(IEnumerable<IConfigurationNode> targetConfigurationNodes, IActionParameters parameters = null) => true;

			public override void Execute(IEnumerable<IConfigurationNode> targetConfigurationNodes, IActionParameters parameters = null)
			{
			}
		}

		private sealed class NodeFactory : ConfigurationNodeFactory
		{
			public NodeFactory(ConfigurationNodeType nodeType)
				: base(new ConfigurationNodeTypeDescriptor(nodeType, nodeType.ToString(), null))
			{
			}

			public override ConfigurationNodeProperties CreateProperties() => throw new NotSupportedException();

			public override bool CanAddNewConfigurationNode(IConfigurationNode parentNode) => false;

			public override IConfigurationNode AddNewConfigurationNode(IConfigurationNode parent, ConfigurationNodeProperties properties) => throw new NotSupportedException();

			public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
			{
			}
		}

		private sealed class Copied : ICopyableObject, IRenewIdAble
		{
			public Guid Id { get; private set; } = Guid.NewGuid();

			public string Name { get; set; } = "Copied";

			public IElementDefinition ElementDefinition => null;

			public void RenewIds() => Id = Guid.NewGuid();
		}

		private sealed class Target : ICopyableTarget<ICopyableObject>
		{
			public readonly List<string> Pasted = new List<string>();

			public bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation) => objectToPaste is Copied;

			public void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation) => Pasted.Add(objectToPaste.Name);
		}

		private sealed class RenameAction : IPostCopyAction
		{
			public void ExecuteAction(ICopyableObject copiedObject) => ((Copied)copiedObject).Name += ":Renamed";
		}

		private sealed class NewProjectService : ProjectService<IProject>
		{
			public NewProjectService() : base(new UndoRedoService())
			{
			}

			public override IProject Project => null;

			public override Task CreateAsync()
			{
				Status = ProjectStatus.New;
				return Task.CompletedTask;
			}

			public override Task<bool> OpenAsync(FileProjectConfigurationSource projectConfigurationSource) => throw new NotSupportedException();

			public override Task<IEnumerable<ResultInfo>> OpenAsync(DataInterfaceProjectConfigurationSource projectConfigurationSource, ConfigurationStatus configurationStatus) => throw new NotSupportedException();

			public override Task SaveAsync() => throw new NotSupportedException();

			public override Task SaveAsAsync(IProjectConfigurationSource projectConfigurationSource) => throw new NotSupportedException();

			public override Task CloseAsync() => throw new NotSupportedException();
		}

		[Fact]
		public void CoreServicesResolveFromTheNamedRegistrationsOfTheirElementType()
		{
			var category = Guid.NewGuid();
			var action = new SelectionAction(category, false);
			var container = new DefaultContainerExtension();
			container.RegisterInstance<IAction>(action, "first");
			container.RegisterInstance<IAction>(new SelectionAction(category, true), "second");
			new CoreServicesModule().RegisterTypes(container);
			Assert.Equal(new IAction[] { action }, container.Resolve<IActionService>().GetCompatibleActions(category, new IConfigurationNode[0]));
			Assert.Same(container.Resolve<IConfigurationCopyPasteService>(), container.Resolve<IConfigurationCopyPasteService>());
		}

		[Fact]
		public void CopyPasteServicePastesIntoTheSlotTargetAfterThePostCopyActions()
		{
			var container = new DefaultContainerExtension();
			new CoreServicesModule().RegisterTypes(container);
			var service = container.Resolve<IConfigurationCopyPasteService>();
			container.Register<IPostCopyAction, RenameAction>(nameof(RenameAction));
			var target = new Target();
			var info = new PasteSlotInformation<ICopyableObject>(target, null);
			Assert.False(service.HasClipboardValidDataForTarget(info, out _));
			var copied = new Copied();
			var id = copied.Id;
			Assert.True(service.TryPaste<ICopyableObject>(copied, Enumerable.Empty<ReferencingRequest>(), info));
			Assert.NotEqual(id, copied.Id);
			Assert.Equal(new[] { "Copied:Renamed" }, target.Pasted);
			Assert.False(service.TryPaste<ICopyableObject>(copied, Enumerable.Empty<ReferencingRequest>(), new PasteTargetInformation<ICopyableObject>(null, null)));
		}

		[Fact]
		public async Task CommandHandlersTakePartInTheGlobalSaveCommandUntilDisposed()
		{
			var container = new DefaultContainerExtension();
			var initializer = new Initializer(container);
			Assert.False(GlobalCommands.SaveCommand.CanExecute(null));
			initializer.Initialize();
			Assert.True(GlobalCommands.SaveCommand.CanExecute(null));
			await GlobalCommands.SaveCommand.ExecuteAsync();
			Assert.Equal(1, SaveHandler.Saves);
			initializer.Dispose();
			Assert.False(GlobalCommands.SaveCommand.CanExecute(null));
		}

		[Fact]
		public void ActionServiceOffersTheCompatibleActionsOfACategory()
		{
			var category = Guid.NewGuid();
			var withoutSelection = new SelectionAction(category, false);
			var service = new ActionService(new IAction[] { withoutSelection, new SelectionAction(category, true), new SelectionAction(Guid.NewGuid(), false) });
			var nothingSelected = new IConfigurationNode[0];
			Assert.Equal(new IAction[] { withoutSelection }, service.GetCompatibleActions(category, nothingSelected));
			Assert.Empty(service.GetCompatibleActions(Guid.NewGuid(), nothingSelected));
		}

		[Fact]
		public void NodeFactoryServiceFindsOneFactoryPerNodeType()
		{
			var serverFactory = new NodeFactory(ConfigurationNodeTypeProvider.Server);
			var service = new ConfigurationNodeFactoryService(new IConfigurationNodeFactory[] { serverFactory, new NodeFactory(ConfigurationNodeTypeProvider.Point) });
			Assert.True(service.TryGetFactory(ConfigurationNodeTypeProvider.Server, out var found));
			Assert.Same(serverFactory, found);
			Assert.True(found.CanRemoveConfigurationNode(null));
			Assert.False(service.TryGetFactory(ConfigurationNodeTypeProvider.ProcessingBlock, out found));
			Assert.False(service.TryGetFactory(null, out found));
			Assert.Throws<ArgumentException>(() => new ConfigurationNodeFactoryService(new IConfigurationNodeFactory[] { serverFactory, new NodeFactory(ConfigurationNodeTypeProvider.Server) }));
		}

		[Fact]
		public void CaptureOpcModulesRegisterTheirSharedBrowserAndTheirViewModels()
		{
			var modules = new IModule[] { new global::Lantaria.Configurators.Capture.Opc.CaptureOpcModule(), new CaptureOpcUaModule() };
			var browsers = new[] { typeof(IOpcBrowserService), typeof(IOpcUaBrowserService) };
			for (int i = 0; i < modules.Length; i++)
			{
				var container = new DefaultContainerExtension();
				container.RegisterSingleton<IViewModelRegisterService, ViewModelRegisterService>();
				modules[i].RegisterTypes(container);
				modules[i].OnInitialized(container);
				Assert.Same(container.Resolve(browsers[i]), container.Resolve(browsers[i]));
				var register = container.Resolve<IViewModelRegisterService>();
				foreach (var viewContext in new[] { ViewContextProvider.SystemMainView, ViewContextProvider.SystemView, ViewContextProvider.VerticalList, ViewContextProvider.SystemConnectionView })
				{
					Assert.Null(register.GetViewModel(viewContext, new object(), null));
				}
			}
		}

		[Fact]
		public async Task ANewProjectCanBeSavedAsAndClosedButNothingIsClosedBeforeOneExists()
		{
			var service = new NewProjectService();
			Assert.True(service.CanCreate());
			Assert.False(service.CanClose());
			Assert.False(service.CanSaveAs());

			await service.CreateAsync();
			Assert.True(service.CanSaveAs());
			Assert.True(service.CanClose());
		}

		[Fact]
		public void ConnectingALinkedPointToAnotherReleasesItsOldPartner()
		{
			var point = new ConnectionPoint(null, 0, 0, null);
			var oldPartner = new ConnectionPoint(null, 0, 0, null);
			var newPartner = new ConnectionPoint(null, 0, 0, null);
			ConnectionPoint.Connect(point, oldPartner);
			ConnectionPoint.Connect(point, newPartner);
			Assert.Same(point, newPartner.ConnectedConnectionPoint);
			Assert.False(oldPartner.IsConnected);
		}

		[Fact]
		public void ConfigurationXmlShowsAnElementWithChildrenOpenAndAnEmptyOneSelfClosing()
		{
			var xml = new XmlDocument();
			xml.LoadXml("<rack><card/></rack>");
			var build = typeof(ConfigurationXmlViewModel).GetMethod("BuildDisplayNode", BindingFlags.NonPublic | BindingFlags.Static);
			var rack = ((XmlDisplayNode[])build.Invoke(null, new object[] { xml.DocumentElement }))[0];
			Assert.Equal(">", rack.Suffix);
			Assert.Equal("/>", rack.ChildrenNodes[0].Suffix);
		}

		[Fact]
		public void HistoryKeepsDistinctEntriesUsedAtTheSameTime()
		{
			var history = new ProjectHistory();
			var usedAt = new DateTime(2020, 1, 1);
			history.FileProjectReferences.Add(new FileProjectReference("a.cfg") { LastUsed = usedAt });
			history.FileProjectReferences.Add(new FileProjectReference("b.cfg") { LastUsed = usedAt });
			history.DeviceProjectReferences.Add(new DeviceProjectReference(null, "A", Guid.NewGuid()) { LastUsed = usedAt });
			history.DeviceProjectReferences.Add(new DeviceProjectReference(null, "B", Guid.NewGuid()) { LastUsed = usedAt });
			history.ServerProjectReferences.Add(new ServerProjectReference(null, "A", Guid.NewGuid()) { LastUsed = usedAt });
			history.ServerProjectReferences.Add(new ServerProjectReference(null, "B", Guid.NewGuid()) { LastUsed = usedAt });
			Assert.Equal(2, history.FileProjectReferences.Count);
			Assert.Equal(2, history.DeviceProjectReferences.Count);
			Assert.Equal(2, history.ServerProjectReferences.Count);
		}
	}
}
