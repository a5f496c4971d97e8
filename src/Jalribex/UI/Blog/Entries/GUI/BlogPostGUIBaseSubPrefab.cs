/*
 * Sub-prefab reference that exposes a BlogPostGUIBase through its Instance.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public class BlogPostGUIBaseSubPrefab : SubPrefab<BlogPostGUIBase> { }
}
