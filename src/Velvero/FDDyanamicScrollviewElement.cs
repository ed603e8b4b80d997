/*
 * Fills one scroll view row with the draw time and result text from the shared LotteryResultPanel
 * result list, picked by the row index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Velvero
{
    public class FDDyanamicScrollviewElement : UIBehaviour, IDynamicScrollViewItem
    {
        public static DynamicHScrollView DynamicHScrollView;

        public TMP_Text Dr_time, Res;
        public void onUpdateItem(int index)
        {
            // When the shared list is empty the row is left untouched and keeps whatever text it
            // showed before.
            if (LotteryResultPanel.dyanamicResultList.Count > 0)
            {
                var scrollItem = LotteryResultPanel.dyanamicResultList[index];
                Dr_time.text = scrollItem.Dr_time;
                Res.text = scrollItem.Res;
            }       
        }
    }
}
