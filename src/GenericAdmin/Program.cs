using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GenericAdmin
{
	/// <summary>
	/// Main program class for the Configuration Tool sample.
	/// This class is the first entry point of the Configuration Tool program.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Kept in a field so the initialized handler can close it later.
		/// </summary>
		private static SplashForm _splashForm;

		/// <summary>
		/// SetLastError makes the Win32 error code from a failed call readable through
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool SetDllDirectory(string lpPathName);

		/// <summary>
		/// This method is the first method to start running.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Original IPIX provider installs mess up the runtime dependancy walk for IPIX dlls, since they are copied over the installation folder
			// We can't exclude those IPIX dlls from the installation, since our VideoOS.ImageBox.dll requires them for full functionality.
			// We either get startup error from missing bootstrap (from iPIX_MTF_v3_2_2) or version exceptions (original version of IPIX dlls)
			// Let's sort this out with dynamicaly linked dll's
			// Make sure that the existing call to LoadLibrary happens AFTER an explicit call to load those dlls. This seems to be the only way to achieve consistent loading order.
			string dirLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Must run before anything loads the iPIX DLLs, so the search path is set first. The
			// return value is not checked, so a failure here goes unnoticed.
			SetDllDirectory(Path.Combine(dirLocation, @"iPIX"));

			// Application settings
			Application.EnableVisualStyles();
			// Both calls must come before the first form is created, so they precede the splash
			// screen.
			Application.SetCompatibleTextRenderingDefault(false);

			// Create and init global values
			ConfToolGlobals.InitializeValues();

			// Open the splash screen while loading
			_splashForm = new SplashForm();
			// Show is non-modal, so the splash stays up while MainForm loads on this same thread.
			_splashForm.Show();
			
			// Register with the InitializedEvent
			MainForm.InitializedEvent += mainForm_InitializedEvent;

			// Create the mainForm instance in this thread
			MainForm mainForm = MainForm.GetInstance();

			// Register the event queue for an idle event in order to refresh dynamic information in the GUI
			// For instance: Running time and number of text lines in the main window
			Application.Idle += Application_Idle;

			// Run the main form
			Application.Run(mainForm);
		}

		/// <summary>
		/// mainForm is initialized
		/// </summary>
		private static void mainForm_InitializedEvent()
		{
			// We only need the splash screen while loading the initial configuration
			_splashForm.Close();
		}

		/// <summary>
		/// Event handler for Idle event
		/// </summary>
		/// <param name="sender">ignore</param>
		/// <param name="e">ignore</param>
		private static void Application_Idle(Object sender, EventArgs e)
		{
			// refresh dynamic information
			if (MainForm.GetInstance() != null)
				MainForm.GetInstance().UpdateTitlebar(false);
		}

	}
}
