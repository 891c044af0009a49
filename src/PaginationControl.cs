using UnityEngine;
using System.Collections;

public class PaginationControl : MonoBehaviour 
{
	//Array of pagination icons in order - Designate size in editor
	public GameObject[] paginationIcons;
	//Instance variable set of all pagination icons animators on
	private ArrayList paginationAnimators;
	//Track the "on" / "current" icon
	private int currentPage = 0;

	// Use this for initialization
	void Start () 
	{
		//Set arraylist of all pagination icons
		paginationAnimators = new ArrayList();
		foreach(GameObject pagination in paginationIcons)
		{
			paginationAnimators.Add(pagination.GetComponent<Animator>());
		}
		//Set first pagination icon to on
		Animator pageOne = (Animator)paginationAnimators[currentPage];
		// Zero-length crossfade shows the first page as on immediately, without animating.
		pageOne.CrossFade("PaginationOn", 0);
		pageOne.SetBool("isOn", true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// No bounds check here; CameraControl only sends this when another page exists.
	/// </summary>
	public void advancePagination()
	{
		changePagination(currentPage, currentPage + 1);
		currentPage++;
	}

	public void reversePagination()
	{
		changePagination(currentPage, currentPage - 1);
		currentPage--;
	}

	//Used for both advancing and reversing pagination
	void changePagination(int oldIndex, int newIndex)
	{
		Animator oldPage = (Animator)paginationAnimators[oldIndex];
		Animator newPage = (Animator)paginationAnimators[newIndex];
		//Turn off on page
		oldPage.SetBool("isOn", false);
		//Turn on new page
		newPage.SetBool("isOn", true);
	}
}
