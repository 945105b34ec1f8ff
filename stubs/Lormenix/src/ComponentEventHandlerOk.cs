// Stand-in for the form designer's handler of a component addition that the change service lets pass
namespace System.ComponentModel.Design
{
	public delegate void ComponentEventHandlerOk(object sender, ComponentEventArgs e);
}
