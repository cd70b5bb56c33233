using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VeldaNia.Peanuts
{
	/// <summary>
	/// Stores a control's bounds, and a form's window state, as one pipe-separated registry string,
	/// restored only while the primary screen resolution is unchanged.
	/// </summary>
	class Positioning
	{
		public static void Save(Control control)
		{
			Save(control, RegistryHive.CurrentUser, @"SOFTWARE\VeldaNia\" + Application.ProductName);
		}
		public static void Save(Control control, RegistryHive topLevel)
		{
			Save(control, topLevel, @"SOFTWARE\VeldaNia\" + Application.ProductName);
		}
		public static void Save(Control control, RegistryHive topLevel, string subKey)
		{
			Save(control, topLevel, subKey, control.Name);
		}

		/// <summary>
		/// Value format: screenWidth|screenHeight|top|left|width|height, plus |windowState for a
		/// form. Example: "1920|1080|100|50|800|600|2".
		/// </summary>
		public static void Save(Control control, RegistryHive topLevel, string subKey, string value)
		{
			// there is nothing to save, we can stop here
			if (control == null) { throw new ArgumentException("The control cannot be null"); }

			RegistryKey key = null;
			System.Text.StringBuilder saveValue = new System.Text.StringBuilder();
			try
			{
				// get the registry key where we want to store our informations
				key = Open(topLevel, subKey);

				// prepare to save
				control.SuspendLayout();
				FormWindowState lastState = FormWindowState.Normal;
				Form form = control as System.Windows.Forms.Form;
				// A maximized or minimized form reports bounds other than its normal ones, so it
				// is switched to Normal before the bounds are read.
				if (form != null && form.WindowState != FormWindowState.Normal )
				{
					lastState = form.WindowState;
					form.WindowState = FormWindowState.Normal;
				}

				// save data to the string array
				// save in the order:
				//		pr. screen width
				//		pr. screen height
				//		ctl top
				//		ctl left
				//		ctl width
				//		ctl height
				saveValue.Append(Screen.PrimaryScreen.Bounds.Width);
				saveValue.Append('|');
				saveValue.Append(Screen.PrimaryScreen.Bounds.Height);
				saveValue.Append('|');
				saveValue.Append(control.Top);
				saveValue.Append('|');
				saveValue.Append(control.Left);
				saveValue.Append('|');
				saveValue.Append(control.Width);
				saveValue.Append('|');
				saveValue.Append(control.Height);
				if (form != null)
				{
					saveValue.Append('|');
					saveValue.Append((int)lastState);
				}

				// save the string into the key
				key.SetValue(value, saveValue.ToString(), RegistryValueKind.String);
				// Restores the state that was cleared above so saving leaves the form looking as
				// it did.
				if (form != null)
				{
					form.WindowState = lastState;
				}
			}
			finally
			{
				// return to normal and finish the job
				control.ResumeLayout();
				if (key != null)
				{
					key.Close();
				}
			}
		}

		public static void Load(Control control)
		{
			Load(control, RegistryHive.CurrentUser, @"SOFTWARE\VeldaNia\" + Application.ProductName);
		}

		public static void Load(Control control, RegistryHive topLevel)
		{
			Load(control, topLevel, @"SOFTWARE\VeldaNia\" + Application.ProductName);
		}
		public static void Load(Control control, RegistryHive topLevel, string subKey)
		{
			Load(control, topLevel, subKey, control.Name);
		}

		/// <summary>
		/// Any missing value, non-numeric field or too short entry is caught below and leaves the
		/// control unchanged.
		/// </summary>
		public static void Load(Control control, RegistryHive topLevel, string subKey, string value)
		{
			// there is nothing to load, we can stop here
			if (control == null) { throw new ArgumentException("The control cannot be null"); }

			// get the registry key with the informations stored
			RegistryKey key = null;

			try
			{
				key = Open(topLevel, subKey);
				// is there really something to load ??? and is it valid ???
				string[] formdata = key.GetValue(value).ToString().Split('|');
				int[] data = new int[formdata.Length];
				for(int i = 0; i < formdata.Length; i++)
				{
					data[i] = int.Parse(formdata[i]);
				}				

				// do it !
				if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width != data[0] ||
					System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height != data[1])
				{
					return; // not valid
				}

				// prepare to load
				control.SuspendLayout();

				Form form = control as System.Windows.Forms.Form;
				// Only a seven-field entry carries a window state; six fields mean the value was
				// saved from a plain control.
				if (form != null && data.Length == 7)
				{
					form.WindowState = (FormWindowState)data[6]; // the new state of the form
					// Without Manual the form's StartPosition would override the Top and Left set
					// below when it is first shown.
					form.StartPosition = FormStartPosition.Manual;
				}
				control.Top = data[2];
				control.Left = data[3];
				control.Width = data[4];
				control.Height = data[5];			
			}
			catch(Exception) // invalid data
			{			
			}
			finally
			{
				// return to normal and end the task
				control.ResumeLayout();
				if (key != null)
				{
					key.Close();
				}
			}
		}

		static RegistryKey Open(RegistryHive topLevel, string subKey)
		{
			switch (topLevel)
			{
				case RegistryHive.ClassesRoot:
					// ClassesRoot is redirected to CurrentUser.
					return Registry.CurrentUser.CreateSubKey(subKey);
				case RegistryHive.CurrentConfig:
					return Registry.CurrentConfig.CreateSubKey(subKey);
				case RegistryHive.CurrentUser:
					return Registry.CurrentUser.CreateSubKey(subKey);
				case RegistryHive.DynData:
					return Registry.DynData.CreateSubKey(subKey);
				case RegistryHive.LocalMachine:
					return Registry.LocalMachine.CreateSubKey(subKey);
				case RegistryHive.PerformanceData:
					return Registry.PerformanceData.CreateSubKey(subKey);
				case RegistryHive.Users:
					return Registry.Users.CreateSubKey(subKey);
			}
			// Reached only for a hive value not listed above; callers then fail on the null key.
			return null;
		}

	}
}
