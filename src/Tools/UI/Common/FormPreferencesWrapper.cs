/*
 * Wraps a persistor so that every read, write and save uses one fixed, non-empty key and only the
 * entry name varies.
 */
using System;

namespace SytaNor.Sms.Tools.UI.Common
{
	public class FormPreferencesWrapper
	{
		private string _key;
		private IUserPreferencesPersistor _persistor;

		public FormPreferencesWrapper(string key, IUserPreferencesPersistor persistor)
		{
			if (String.IsNullOrEmpty(key))
				throw new ArgumentNullException("key");
			if (persistor == null)
				throw new ArgumentNullException("persistor");

			_key = key;
			_persistor = persistor;
		}

		/// <summary>
		/// A null value from the persistor is passed through unchanged.
		/// </summary>
		public string this[string name]
		{
			get
			{
				return _persistor[_key, name];
			}
			set
			{
				_persistor[_key, name] = value;
			}
		}

		public void Save()
		{
			_persistor.Save();
		}
	}
}
