// Stand-in for Android.Content on the stand-in phone: shared preferences kept in a file in the
// phone's data folder, the intent that starts an activity, and the clipboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    /// <summary>
    /// What the app can reach of the phone.
    /// </summary>
    public class Context
    {
        public const string ClipboardService = "clipboard";

        private static readonly ClipboardManager _Clipboard = new ClipboardManager();

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>
        /// The phone's data folder: the setting PHONE_DATA, else device-data in the current folder.
        /// </summary>
        internal static string DataFolder
        {
            get
            {
                string tmpFolder = Environment.GetEnvironmentVariable("PHONE_DATA");
                return Directory.CreateDirectory(string.IsNullOrWhiteSpace(tmpFolder) ? "device-data" : tmpFolder).FullName;
            }
        }

        public ISharedPreferences GetSharedPreferences(string IN_Name, FileCreationMode IN_Mode)
        {
            return new SharedPreferences(Path.Combine(DataFolder, IN_Name + ".json"));
        }

        public object GetSystemService(string IN_Name)
        {
            return IN_Name == ClipboardService ? _Clipboard : null;
        }
    }

    public class ContentResolver
    {
    }

    public interface ISharedPreferences
    {
        bool Contains(string IN_Key);
        string GetString(string IN_Key, string IN_DefValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor Clear();
        ISharedPreferencesEditor PutString(string IN_Key, string IN_Value);
        bool Commit();
    }

    /// <summary>
    /// Values read from their file when opened; an editor's Commit applies its changes and writes
    /// the file, so they survive a restart.
    /// </summary>
    internal class SharedPreferences : ISharedPreferences
    {
        private readonly string _File;
        private readonly Dictionary<string, string> _Values;

        public SharedPreferences(string IN_File)
        {
            _File = IN_File;
            _Values = File.Exists(IN_File)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(IN_File))
                : new Dictionary<string, string>();
        }

        public bool Contains(string IN_Key)
        {
            return _Values.ContainsKey(IN_Key);
        }

        public string GetString(string IN_Key, string IN_DefValue)
        {
            return _Values.TryGetValue(IN_Key, out string tmpValue) ? tmpValue : IN_DefValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferences _Preferences;
            private readonly Dictionary<string, string> _Changes = new Dictionary<string, string>();
            private bool _Clear;

            public Editor(SharedPreferences IN_Preferences)
            {
                _Preferences = IN_Preferences;
            }

            public ISharedPreferencesEditor Clear()
            {
                _Clear = true;
                return this;
            }

            public ISharedPreferencesEditor PutString(string IN_Key, string IN_Value)
            {
                _Changes[IN_Key] = IN_Value;
                return this;
            }

            public bool Commit()
            {
                if (_Clear)
                {
                    _Preferences._Values.Clear();
                }
                foreach (var tmpChange in _Changes)
                {
                    _Preferences._Values[tmpChange.Key] = tmpChange.Value;
                }
                File.WriteAllText(_Preferences._File, JsonSerializer.Serialize(_Preferences._Values));
                return true;
            }

            public void Dispose()
            {
            }
        }
    }

    /// <summary>
    /// What an activity is started for, and the address that it is to show.
    /// </summary>
    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public Intent(string IN_Action, Android.Net.Uri IN_Data = null)
        {
            Data = IN_Data;
        }

        public Android.Net.Uri Data { get; }
    }

    /// <summary>
    /// The phone's clipboard: keeps the clip and writes "clipboard: text".
    /// </summary>
    public class ClipboardManager
    {
        private ClipData _PrimaryClip;

        public ClipData PrimaryClip
        {
            get
            {
                return _PrimaryClip;
            }
            set
            {
                _PrimaryClip = value;
                Console.WriteLine("clipboard: " + value.Text);
            }
        }
    }

    public class ClipData
    {
        private ClipData(string IN_Text)
        {
            Text = IN_Text;
        }

        public string Text { get; }

        public static ClipData NewPlainText(string IN_Label, string IN_Text)
        {
            return new ClipData(IN_Text);
        }
    }
}
