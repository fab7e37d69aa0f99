using System.Collections.Generic;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// The parameters of a query, in the order of its '?' placeholders.
    /// </summary>
    public class Parameters : List<Parameter>
    {
    }
}
