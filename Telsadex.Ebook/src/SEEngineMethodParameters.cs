/*
 * Named arguments for an engine method call, keyed by parameter name.
 */
using System.Collections.Generic;

namespace Telsadex.Ebook
{
    class SEEngineMethodParameters : Dictionary<string, object>
    {
    }
}
