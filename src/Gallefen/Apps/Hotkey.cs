/*
 * Keeps a static table of global hotkeys registered through the user32 RegisterHotKey call, each
 * under an id drawn from a counter that starts at 1. Register returns the new id, or 0 when the
 * system refuses the key. Unregister releases an id and drops it from the table. ProcessHotKey
 * must be fed the window's messages, and for a WM_HOTKEY message whose id is in the table it runs
 * the stored callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Gallefen.Apps
{
    /// <summary>
    /// 注册全局热键和热键的响应
    /// </summary>
    internal static class Hotkey
    {
        private static int keyid;
        // 侦听此消息来判断键盘热键是否被按下
        private static int WM_HOTKEY;
        private static Dictionary<int, Item> dict;
        // 向系统注册快捷键热键的方法
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, HotKeyModifiers fsModifiers, Keys vk);

        // 向系统注销快捷键热键的方法
        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        public static int Register(IntPtr hWnd, HotKeyModifiers fsModifiers, Keys vk, object callback)
        {
            // 快捷键的宿主类
            Item item = new Item();
            // 快捷键的标识符，给每个注册的快捷键指定一个唯一的id
            item.Id = keyid++;
            item.Callback = callback;
            item.Hwnd = hWnd;
            // 向系统注册快捷键
            var ret = RegisterHotKey(item.Hwnd, item.Id, fsModifiers, vk);
            if (ret)
            {
                dict[item.Id] = item;
            }
            else
            {
                // Ids start at 1, so 0 marks failure, but the counter has still advanced: if the
                // second call fails it returns 0, and the next success gets 3.
                item.Id = 0;
            }
            return item.Id;
        }

        public static void Unregister(int hotkeyid)
        {
            // 删除快捷键
            Item item;
            // Ids not in the table, such as the 0 failure marker, are ignored, so a repeated call
            // does nothing.
            if (dict.TryGetValue(hotkeyid, out item))
            {
                UnregisterHotKey(item.Hwnd, item.Id);
                dict.Remove(hotkeyid);
            }
        }

        /// <summary>
        /// 当快捷键按下时对快捷键消息对响应
        /// </summary>
        /// <param name="m"></param>
        public static void ProcessHotKey(Message m)
        {
            if (m.Msg != WM_HOTKEY)
            {
                return;
            }
            // 获取 Id
            // WParam carries the id given to RegisterHotKey.
            int id = m.WParam.ToInt32();
            Item item;
            if (dict.TryGetValue(id, out item))
            {
                // The callback is kept as object and cast only here, so Register must be given a
                // HotKeyCallback or this cast throws when the key fires.
                HotKeyCallback cb = (HotKeyCallback)item.Callback;
                cb();
            }
        }

        static Hotkey()
        {
            keyid = 1;
            WM_HOTKEY = 0x312;
            dict = new Dictionary<int, Item>();
        }

        private class Item
        {
            public IntPtr Hwnd;
            public int Id;
            public object Callback;
        }
    }
}
