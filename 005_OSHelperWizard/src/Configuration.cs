/*
 * Stores ten installer settings under fixed string keys in the GenericConfiguration dictionary.
 * The getters read them back by the same keys and cast them to their types. The constructor adds
 * every key exactly once, so each getter finds its entry. A getter returns null only when null was
 * passed in.
 */
using System.Windows.Forms;

namespace OSHelperWizard
{
    public class Configuration : GenericConfiguration
    {
        public Configuration(string aikLocation, string elbefenLocation, string location, string user, string pass, string serverAddress, bool drivers, string driversLocation1, string driversLocation2, string driversLocation3)
        {
            // Keys here must match the literals in the getters. A mismatch would make a string
            // getter return null without any error.
            AddConfiguration("AikLocation", aikLocation);
            AddConfiguration("ElbefenLocation", elbefenLocation);
            AddConfiguration("Location", location);
            AddConfiguration("User", user);
            AddConfiguration("Pass", pass);
            AddConfiguration("ServerAddress", serverAddress);
            // Stored as a boxed bool. Because the key is always present, the unboxing cast in
            // getDrivers cannot meet null.
            AddConfiguration("Drivers", drivers);
            AddConfiguration("Drivers1", driversLocation1);
            AddConfiguration("Drivers2", driversLocation2);
            AddConfiguration("Drivers3", driversLocation3);
        }

        /// <summary>
        /// Each getter casts the stored object back to the type given to the constructor.
        /// </summary>
        public string getAikLocation()
        {
            return (string)GetConfiguration("AikLocation");
        }

        public string getElbefenLocation()
        {
            return (string)GetConfiguration("ElbefenLocation");
        }

        public string getLocation()
        {
            return (string)GetConfiguration("Location");
        }

        public string getUser()
        {
            return (string)GetConfiguration("User");
        }

        public string getPass()
        {
            return (string)GetConfiguration("Pass");
        }

        public string getServerAddress()
        {
            return (string)GetConfiguration("ServerAddress");
        }

        public string getDriversLocation1()
        {
            return (string)GetConfiguration("Drivers1");
        }

        public string getDriversLocation2()
        {
            return (string)GetConfiguration("Drivers2");
        }

        public string getDriversLocation3()
        {
            return (string)GetConfiguration("Drivers3");
        }

        public bool getDrivers()
        {
            // Unboxes the value stored as Drivers. This is a different key from Drivers1 through
            // Drivers3.
            return (bool)GetConfiguration("Drivers");
        }
    }
}
