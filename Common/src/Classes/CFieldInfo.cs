/*
 * Internal class holding only a private field-name string, with no accessors.
 */
using Common.Interfaces;

namespace Common.Classes
{
    class CFieldInfo
    {
        private string _FieldName;
    }
}
