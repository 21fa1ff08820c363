/*
 * String-keyed dictionary of parameters, adding no members of its own.
 */
using System.Collections.Generic;

namespace Common.Classes
{
    public class CParameters: Dictionary<string, CParameter>
    {
    }
}
