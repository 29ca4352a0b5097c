#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace DemoApiCSharp
{
	/// <summary>
	/// The program's start: the main window.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new DemoProjektMainForm());
		}
	}
}
