/*
 * Declares a handler signature taking a sender object and an FSOTVLYIKH argument.
 */
#define TRACE
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal delegate void DesignerNotifyEventHandler(object sender, FSOTVLYIKH arg);
