/*
 * Plain holder for one device entry: its input type, a primary and a secondary identifier, and
 * four free user input fields, with no logic of its own.
 */
using ElnoVan.Common;

namespace ElnoVan.Model
{
    public class DeviceListElement
    {
        public DeviceInputType InputType
        {
            get;
            set;
        }

        public string InputID
        {
            get;
            set;
        }

        public string InputID2
        {
            get;
            set;
        }

        public string UserInput1
        {
            get;
            set;
        }

        public string UserInput2
        {
            get;
            set;
        }

        public string UserInput3
        {
            get;
            set;
        }

        public string UserInput4
        {
            get;
            set;
        }
    }
}
