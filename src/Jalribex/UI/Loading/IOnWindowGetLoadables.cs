/*
 * Hook that hands a window an IList of ILoadable items it may append to.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using System.Collections.Generic;

namespace Pelsara.Jalribex.UI.Loading
{
    public interface IOnWindowGetLoadables
    {
        void OnGetLoadables( IList<ILoadable> loadables );
    }
}
