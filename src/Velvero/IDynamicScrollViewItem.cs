/*
 * One-method interface: each implementer supplies onUpdateItem, which takes an integer index and
 * returns nothing.
 */
using UnityEngine;

namespace Velvero
{
    public interface IDynamicScrollViewItem
    {

        void onUpdateItem(int index);
    }
}
