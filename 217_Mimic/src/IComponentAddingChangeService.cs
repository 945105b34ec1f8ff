/// <summary>
/// Extends the designer component-change service contract with one added event, ComponentAddingOk.
/// </summary>
internal interface IComponentAddingChangeService : System.ComponentModel.Design.IComponentChangeService
{
	event System.ComponentModel.Design.ComponentEventHandlerOk ComponentAddingOk;
}
