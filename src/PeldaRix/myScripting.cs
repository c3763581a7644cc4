/*
 * Calls a named script function, with the given arguments, in the page shown by the map pane's
 * browser and returns its result.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PeldaRix
{
	public class myScripting
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object MyInvokeScript(string name, params object[] args)
		{
			return AddInHost.AddInHost.ThisAddIn.MyMapTaskPane.MapBrowser.Document.InvokeScript(name, args);
		}
	}
}
