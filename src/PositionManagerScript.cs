using UnityEngine;
using UnityEngine.UI;

public class PositionManagerScript : MonoBehaviour {

	public Image[]			jerseyImages;
	public RectTransform[] 	positions;
	public GameObject[]		horses; 
	public string[]         horseNamesPos;
	public GameObject[]    arrHorsePosition;

	void Start ()
	{
		// Sized for ten horses; jerseyImages, horses and positions are read with the same indexes.
		horseNamesPos = new string[10];
		for (int i = 0; i < jerseyImages.Length; i++) {
			horseNamesPos [i] = horses [i].name;
		}
	}

    void SetPositons()
    {
        // Runs every frame and reorders arrHorsePosition in place, furthest distance first.
        GameObject[] positonArray = bubbleSort(arrHorsePosition);
        for (int i = 0; i < positonArray.Length; i++)
        {
            horseNamesPos[i] = positonArray[i].gameObject.name;
        }
        
		for (int i = 0; i < horseNamesPos.Length; i++) {
			for(int j = 0; j < horses.Length; j++) {
				if (horseNamesPos[i] == horses[j].name) {
					// The top three jerseys sit 65 units higher and larger; the rest 40 units
					// higher at normal size.
					if (i < 3) {
						jerseyImages [j].rectTransform.anchoredPosition = new Vector2 (positions [i].anchoredPosition.x, positions [i].anchoredPosition.y + 65f);
						jerseyImages[j].rectTransform.localScale = new Vector2(2.15f,2.15f);
					} else {
						jerseyImages [j].rectTransform.anchoredPosition = new Vector2 (positions [i].anchoredPosition.x, positions [i].anchoredPosition.y + 40f);
						jerseyImages[j].rectTransform.localScale = new Vector2(1.175027f,1.175027f);
					}
					// Animator speed depends on the horse's array index, not on its race place.
					switch (j) {
					case 0:
						horses [j].GetComponent<Animator> ().speed = 1.20f;
						break;
					case 1:
						horses [j].GetComponent<Animator> ().speed = 1.18f;
						break;
					case 2:
						horses [j].GetComponent<Animator> ().speed = 1.16f;
						break;
					case 3:
						horses [j].GetComponent<Animator> ().speed = 1.14f;
						break;
					case 4:
						horses [j].GetComponent<Animator> ().speed = 1.12f;
						break;
					case 5:
						horses [j].GetComponent<Animator> ().speed = 1.10f;
						break;
					case 6:
						horses [j].GetComponent<Animator> ().speed = 1.08f;
						break;
					case 7:
						horses [j].GetComponent<Animator> ().speed = 1.06f;
						break;
					case 8:
						horses [j].GetComponent<Animator> ().speed = 1.04f;
						break;
					case 9:
						horses [j].GetComponent<Animator> ().speed = 1.02f;
						break;
					}
					// Each name matches one horse, so the search stops at the first match.
					break;
				}
			}
		}
	}

	void Update()
	{
		SetPositons ();
	}

	GameObject[] bubbleSort(GameObject[] array)
	{
		bool swapped = true;

		if (array.Length > 1) {        //does the array have more than 1 element  
			while (swapped)              //if a switch is made the loop must be repeated (if no switch was made you're at the highest  
									// in the sort pattern, therefore sorted)                 
			{
				for (int i = 0; i < array.Length; i++)
				{
					for (int j = i + 1; j < array.Length; j++)
					{
						if (array[i].GetComponent<PathFollowingPosition>().distanceCovered < array[j].GetComponent<PathFollowingPosition>().distanceCovered)        //compare base element and a later element in the array
						{
							swapped = true;   //there was a swap
											  //if it is less than swap, you swap it 
											  //put the next element to a temporary location
							GameObject temp = array[i];
							array[i] = array[j];                           //put the second element in the first place
							array[j] = temp;                               //put the first element inot the second place   
						}
						else
						{
							// swapped holds only the last comparison's result, so the outer loop
							// may end before a full sort is confirmed.
							swapped = false;
						}
					}
				}

			} //end of the iteration scheme   
		}
		return array;
	}
}
