/*
 * Reads and writes registry values addressed by a backslash-separated path whose first segment
 * names the hive and whose later segments are walked one key at a time. SetValue opens each level
 * writable and creates any that are missing, while GetValue opens levels read-only and stops at
 * the first missing one. Both close each intermediate key as they step down, then close the final
 * key and the hive root.
 */
using System;
using Microsoft.Win32;

namespace Gallefen.Apps
{
    internal static class RegistryHelper
    {
        /// <summary>
        /// 设置注册表项的值
        /// usage:   
        ///   RegistryHelper.SetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Win", "key1", "value4");   
        ///   RegistryHelper.SetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\Microsoft\\Win", "key1", "value4");   
        /// </summary>
        /// <param name="path">格式：HKEY_USERS\\.DEFAULT 或者  HKEY_USERS\\.DEFAULT\\</param>
        /// <param name="name">键</param>
        /// <param name="data">值</param>
        public static void SetValue(object path, object name, object data)
        {
            // 将键进行分割
            string[] path_level = ((string)path).Split('\\');
            // 取出健的最高级。
            RegistryKey reg = null;

            // The switch is exact and case-sensitive, so "HKEY_CURRENT_USER\\Software\\X" selects
            // CurrentUser but "HKCU\\Software\\X" reaches the default branch and throws.
            switch (path_level[0])
            {
                case "HKEY_CLASSES_ROOT":
                    reg = Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_CONFIG":
                    reg = Registry.CurrentConfig;
                    break;
                case "HKEY_CURRENT_USER":
                    reg = Registry.CurrentUser;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    reg = Registry.LocalMachine;
                    break;
                case "HKEY_USERS":
                    reg = Registry.Users;
                    break;
                default:
                    throw new Exception("括入方式必须为FEKY_XXXX中的一种");
            }

            RegistryKey oKey = reg;

            // For "HKEY_CURRENT_USER\\Software\\X" this loop visits "Software" and then "X", so a
            // missing "X" is created under "Software".
            for (int i = 1; i < path_level.Length; i++)
            {
                // 打开下级
                var newKey = oKey.OpenSubKey(path_level[i], true);
                // The key being left is remembered so it can be closed once the next level is
                // open; the hive root is skipped here because it is closed after the value is
                // written.
                var parentKey = oKey;

                if (newKey == null)
                {
                    // 创建下级
                    oKey = oKey.CreateSubKey(path_level[i]);
                }
                else
                {
                    oKey = newKey;
                }

                if (parentKey != reg)
                    parentKey.Close();
            }

            // 写入健值
            oKey.SetValue((string)name, data);

            // 关闭
            oKey.Close();
            // If the path holds only a hive name, the loop never runs and the value is written
            // directly on the hive root.
            reg.Close();

        }

        /// <summary>   
        /// 读取注册表项值
        /// usage:   
        ///   RegistryHelper.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Win", "key1")   
        ///   RegistryHelper.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\Microsoft\\Win", "key1")   
        /// </summary>   
        /// <param name="path">路径</param>   
        /// <param name="name">键</param>   
        ///<returns></returns>   
        public static string GetValue(object path, object name)
        {
            // 将键进行分割
            string[] path_level = ((string)path).Split('\\');

            // 取出键的最高级
            RegistryKey reg = null;

            switch (path_level[0])
            {
                case "HKEY_CLASSES_ROOT":
                    reg = Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_CONFIG":
                    reg = Registry.CurrentConfig;
                    break;
                case "HKEY_CURRENT_USER":
                    reg = Registry.CurrentUser;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    reg = Registry.LocalMachine;
                    break;
                case "HKEY_USERS":
                    reg = Registry.Users;
                    break;
                default:
                    throw new Exception("括入方式必须为FEKY_XXXX中的一种");
            }

            RegistryKey oKey = reg;

            // The finally block closes the current key and the hive on every exit, including the
            // early null return.
            try
            {
                for (int i = 1; i < path_level.Length; i++)
                {
                    var newKey = oKey.OpenSubKey(path_level[i], false);

                    if (newKey != null)
                    {
                        if (oKey != reg)
                            oKey.Close();
                        oKey = newKey;
                    }
                    else
                    {
                        // Null means a key along the path is missing, which callers can tell apart
                        // from a missing value.
                        return null;
                    }

                }

                // A missing value name yields "" from the default, and any other value is returned
                // through ToString, so a DWORD of 5 comes back as "5".
                return oKey.GetValue((string)name, "").ToString();
            }
            finally
            {
                oKey.Close();
                reg.Close();
            }
        }

    }

}
