using System;
using MobileToken.Application.Data.Interfaces;
using Android.Content;

[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.Classes.DataStorage))]

namespace MobileToken.Application.Droid.Classes
{
    /// <summary>
    /// Data storage.
    /// </summary>
    public class DataStorage : IDataStorage
    {
        #region Class members

        /// <summary>
        /// The shared preferences.
        /// </summary>
        private static ISharedPreferences _SharedPreferences;
        #endregion

        #region Public methods

        /// <summary>
        /// Clears the storage.
        /// </summary>
        public void ClearStorage()
        {
            // Until Init has run there is no preference file, so clearing does nothing instead of
            // throwing.
            if (_SharedPreferences != null)
            {
                using (ISharedPreferencesEditor _Editor = _SharedPreferences.Edit())
                {
                    _Editor.Clear();
                    // Commit writes synchronously, so the cleared state is on disk before the
                    // method returns.
                    _Editor.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the value on key.
        /// </summary>
        /// <param name="IN_Key">I n_ key.</param>
        public void DeleteValueOnKey(string IN_Key)
        {
            // The key is kept with an empty value rather than removed, so Contains still reports
            // it afterwards.
            SetValueOnKey(IN_Key, string.Empty);
        }

        /// <summary>
        /// Gets the value from key.
        /// </summary>
        /// <returns>The value from key.</returns>
        /// <param name="IN_Key">I n_ key.</param>
        public string GetValueFromKey(string IN_Key)
        {
            string RetVal = string.Empty;
            // Before Init, and for a key never stored, the result is the empty string, never null.
            if (_SharedPreferences != null)
            {
                if(_SharedPreferences.Contains(IN_Key))
                    RetVal = _SharedPreferences.GetString(IN_Key, string.Empty);
            }
            return RetVal;
        }

        /// <summary>
        /// Sets the value on key.
        /// </summary>
        /// <param name="IN_Key">I n_ key.</param>
        /// <param name="IN_Value">I n_ value.</param>
        public void SetValueOnKey(string IN_Key, string IN_Value)
        {
            if (_SharedPreferences != null)
            {
                using (ISharedPreferencesEditor _Editor = _SharedPreferences.Edit())
                {
                    _Editor.PutString(IN_Key, IN_Value);
                    // Commit blocks until the value is written, so a read right after always sees
                    // it.
                    _Editor.Commit();
                }
            }
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Init the specified IN_Context.
        /// </summary>
        /// <param name="IN_Context">I n_ context.</param>
        public static void Init(Context IN_Context)
        {
            // Init has to run before any instance method, since the field is static and shared.
            _SharedPreferences = IN_Context.GetSharedPreferences(Constants.DataStorage.ValueDictionary, FileCreationMode.Private);           
        }
        #endregion
    }
}
