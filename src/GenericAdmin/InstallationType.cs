/*
 * Caches the installation type and installation date read through a license checker, and derives
 * from them the splash image, the title suffix and the remaining trial days. The type starts at
 * -1, meaning not loaded; LoadInstallationType fills both cached fields together, and
 * RefreshInstallationType clears and reloads them. SetSoftwareLicenseCode calls that refresh after
 * writing a new code to the registry. GetRemainingDays and TrialPeriodHasExpired read the date
 * cached by the last load. Registry failures are shown in a message box rather than thrown.
 */
using System;
using Microsoft.Win32;
using VideoOS.Common.Utilities.OemResource;
using System.Drawing;
using VideoOS.Analytics;

namespace GenericAdmin
{
	public class InstallationType
	{
		/// <summary>
		/// -1 marks "not loaded"; values 0, 1 and 2 select the trial, demo and regular branches
		/// below.
		/// </summary>
		private static int _instType = -1;
		private static DateTime _instDate;
		private static MilestoneLicenseChecker _lic = new MilestoneLicenseChecker();

		public static int AllowedConnectionsTrial
		{
			get { return 1; } // Trial version: Product+currentprocess and one external viewer!
		}

		public static int AllowedConnectionsDemo
		{
			get { return 1; }
		}

		public static int InstType
		{
			get { return _instType; }
		}

		private static void LoadInstallationType()
		{
			// Only the first call after startup or a refresh queries the checker; later calls
			// reuse the cached values.
			if( _instType == -1)
			{
				_lic = new MilestoneLicenseChecker();
				string slc = _lic.GetSoftwareLicenseCode(ConfToolGlobals.RegistryKeyPlugin);
				_instType = _lic.GetInstallationType(slc,ConfToolGlobals.ProductCode);
				_instDate = _lic.GetInstallationDate(ConfToolGlobals.RegistryKeyPlugin, ConfToolGlobals.ProductMaintenanceKey);
			}
		}

		public static string GetSoftwareLicenseCode()
		{
			return _lic.GetSoftwareLicenseCode(ConfToolGlobals.RegistryKeyPlugin);
		}

		public static void RefreshInstallationType()
		{
			// Will be loaded again when needed
			_instType = -1;
			LoadInstallationType();
		}

		public static void SetSoftwareLicenseCode(string slc)
		{
			try
			{
				// CreateSubKey opens the key under HKLM or creates it if absent, so a lack of
				// write access ends in the catch below.
				RegistryKey rk = Registry.LocalMachine.CreateSubKey(ConfToolGlobals.RegistryKeyPlugin);
				if (rk != null)
				{
					rk.SetValue(ConfToolGlobals.SLCKey, slc, RegistryValueKind.String);
					RefreshInstallationType();
				}
			}
			catch(Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message);	
			}
		}

		public static int GetInstallationType(string slc)
		{
			return _lic.GetInstallationType(slc, ConfToolGlobals.ProductCode);
		}

		public static void SetConnectionLicenseKey(string clk)
		{
			try
			{
				RegistryKey rk = Registry.LocalMachine.CreateSubKey(ConfToolGlobals.RegistryKeyPlugin);
				if (rk != null)
				{
					rk.SetValue(ConfToolGlobals.CLKKey, clk, RegistryValueKind.String);
				}
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message);	
			}
		}

		public static string GetConnectionLicenseKey()
		{
			object value = null;

			try
			{
				// The key is opened with CreateSubKey even for reading, so it is created if
				// absent; a missing value or any exception yields the empty string.
				RegistryKey rk = Registry.LocalMachine.CreateSubKey(ConfToolGlobals.RegistryKeyPlugin);
				if (rk != null)
				{
					value = rk.GetValue(ConfToolGlobals.CLKKey);
					if (value != null)
						return value.ToString();
				}

			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message);	
			}
			return "";
		}

		public static bool CheckSoftwareLicenseCode(string slc)
		{
			return _lic.CheckSoftwareLicenseCode(slc, ConfToolGlobals.ProductCode);
		}

		public static Image GetSplashImage(OemResourcePackage oem)
		{
			Image retImage = null;

			LoadInstallationType();
			// Any type other than 0, 1 or 2 returns null.
			switch(_instType)				
			{
				case 0:
					retImage = ((OemResourceItemImage)oem.GetResourceItem("SplashScreenImageTrial")).ResourceValue;
					break;
				case 1:
					retImage = ((OemResourceItemImage)oem.GetResourceItem("SplashScreenImageDemo")).ResourceValue;
					break;
				case 2:
					retImage = ((OemResourceItemImage)oem.GetResourceItem("SplashScreenImage")).ResourceValue;
					break;
			}
			return retImage;
		}

		/// <summary>
		/// Returns the number of days remaining
		/// </summary>
		/// <returns></returns>
		public static int GetRemainingDays()
		{
			// With a 30-day trial installed 10 full days ago, this gives 30 - 10 = 20; after
			// expiry it goes negative.
			return (_lic.GetTrialDuration() - (DateTime.Now - _instDate).Days);
		}

		/// <summary>
		/// Returns 0 if trial period is expired otherwise the number of days left
		/// </summary>
		/// <returns></returns>
		public static int TrialPeriodHasExpired()
		{
			int trialPeriod = GetRemainingDays();
			// A result above the duration means the install date lies ahead of now, e.g. 2 days
			// ahead gives 30 - (-2) = 32; that case, zero and negatives all return 0.
			if  (trialPeriod > _lic.GetTrialDuration() || trialPeriod <= 0)
				return(0);
			else
				return(trialPeriod);
		}

		public static string GetTitleText()
		{
			string titleText = "";

			LoadInstallationType();

			// Types other than 0 and 1 leave the suffix empty.
			switch(_instType)				
			{
				case 0:
					int expired = TrialPeriodHasExpired();
					if ( expired > 0)
						titleText = " - [" + String.Format(Configuration.Properties.Resources.TrialVersionDays, GetRemainingDays()) + "]";
					else
						titleText = " - [" + String.Format(Configuration.Properties.Resources.TrialVersionExpired) + "]";
					break;
				case 1:
					titleText = " - [" + Configuration.Properties.Resources.DemoVersion + "]";
					break;
			}
			return titleText;
		}
	}
}
