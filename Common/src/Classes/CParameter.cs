/*
 * Holds one named parameter with a current value, a separate default value and a flag recording
 * whether a value was assigned.
 */
namespace Common.Classes
{
    public class CParameter
    {
        private string _name;
        private object _value;
        private object _defaultValue;
        private bool _assigned;

        public CParameter() { }
        public CParameter(string name, object value) {
            _name = name; _value = value;
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public object Value {
            // Setting Value also sets Assigned to true, but the two-argument constructor writes
            // the field directly, so Assigned stays false there.
            set { _value = value; _assigned = true; }
            get { return _value; }
        }

        public object DefaultValue {
            set { _defaultValue = value; }
            get { return _defaultValue; }
        }

        public bool Assigned {
            set { _assigned = value; }
            get { return _assigned; }
        }
    }
}
