/*
 * Dictionary of named values of any type.
 */
using System.Collections.Generic;

namespace OSHelperWizard
{
    public class GenericConfiguration
    {
        protected Dictionary<string, object> _configurations;

        public GenericConfiguration()
        {
            _configurations = new Dictionary<string, object>();
        }

        /// <summary>
        /// Returns null for a missing key. A null key makes TryGetValue throw, and that is caught
        /// and also returns null.
        /// </summary>
        public object GetConfiguration(string key)
        {
            object value;
            bool success = false;

            try
            {
                success = _configurations.TryGetValue(key, out value);
                if(!success)
                    return null;
            }
            catch
            {
                return null;
            }

            return value;
        }

        public void AddConfiguration(string key, object value)
        {
            // Dictionary.Add throws on a key that already exists or on a null key, so each key can
            // be set only once.
            _configurations.Add(key, value);
        }
        
    }
}
