/*
 * Reads and writes integer and boolean settings as named values under HKLM\Software\PocketGPW,
 * each value named after its Keys member. Reads fall back to fixed defaults when the key or value
 * is missing or the registry access fails, and writes quietly give up if the key cannot be opened
 * or created. All four methods are synchronized, so calls from different threads run one at a
 * time.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace PocketGPW
{
    internal static class SettingsHelper
    {
        private const string RegistryKeyName = @"Software\PocketGPW";
        private const int DefaultRefresh = 2;
        private const bool DefaultNotifications = true;

        internal enum Keys
        {
            Refresh,
            Notifications
        };

        /// <summary>
        /// The fallback for Refresh is 2, and any other key falls back to Int32.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static int GetInt32(Keys key)
        {
            RegistryKey rk;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(RegistryKeyName);
            }
            catch
            {
                return (key == Keys.Refresh) ? DefaultRefresh : Int32.MaxValue;
            }

            if (rk == null)
            {
                return (key == Keys.Refresh) ? DefaultRefresh : Int32.MaxValue;
            }
            object val = null;
            try
            {
                // A read error is swallowed, leaving val null so the default below is used.
                val = rk.GetValue(key.ToString());
            }
            catch { }
            rk.Close();
            if (val == null || val.ToString().Length == 0)
            {
                return (key == Keys.Refresh) ? DefaultRefresh : Int32.MaxValue;
            }
            // The stored object is converted with Convert.ToInt32, so a string value "5" yields 5.
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// The fallback for Notifications is true, and any other key falls back to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static bool GetBoolean(Keys key)
        {
            RegistryKey rk;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(RegistryKeyName);
            }
            catch
            {
                return (key == Keys.Notifications) ? DefaultNotifications : false;
            }

            if (rk == null)
            {
                return (key == Keys.Notifications) ? DefaultNotifications : false;
            }
            object val = null;
            try
            {
                val = rk.GetValue(key.ToString());
            }
            catch { }
            rk.Close();
            if (val == null || val.ToString().Length == 0)
            {
                return (key == Keys.Notifications) ? DefaultNotifications : false;
            }
            return Convert.ToBoolean(val);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void Set(Keys key, int value)
        {
            RegistryKey rk;
            try
            {
                // CreateSubKey opens the key if it already exists and creates it otherwise.
                rk = Registry.LocalMachine.CreateSubKey(RegistryKeyName);
            }
            catch
            {
                return;
            }

            if (rk == null)
            {
                return;
            }

            rk.SetValue(key.ToString(), value);
            rk.Close();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void Set(Keys key, bool value)
        {
            RegistryKey rk;
            try
            {
                rk = Registry.LocalMachine.CreateSubKey(RegistryKeyName);
            }
            catch
            {
                return;
            }
            if (rk == null)
            {
                return;
            }

            // Overwrites any earlier value of the same name, whatever type it had.
            rk.SetValue(key.ToString(), value);
            rk.Close();
        }
    }
}
