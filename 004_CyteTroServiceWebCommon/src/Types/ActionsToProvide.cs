/*
 * Flags enum, so values combine: 3 means both actions, 0 none.
 */
using System;

namespace CyteTro.Service.Web.Common.Types
{
    [Flags]
    public enum ActionsToProvide
    {
        None = 0,
        ExportLocally = 1,
        TakeServerVerion = 2
    }
}
