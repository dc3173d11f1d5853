using System;
using UnityEngine;
using System.Collections;

public static class UIScrollViewExtensions {
	/// <summary>
	/// The spring strength is high enough that the jump lands almost at once.
	/// </summary>
	private static float autoJumpStrength = 1000000f;

	/// <summary>
	/// A tiny momentum nudge that makes the scroll view run its momentum updates. The same amount
	/// is later applied in reverse.
	/// </summary>
	private static float momentumCorrection = 0.01f;
	private static float momentumCorrectionDelay = 0.25f;

	/// <summary>
	/// Jumps to cell.	
	/// </summary>
	/// <param name='scrollView'>
	/// Scroll view.
	/// </param>
	/// <param name='cellIdx'>
	/// The index of the cell to jump to
	/// </param>
	/// <param name='entrySize'>
	/// The size of one cell
	/// </param>
	/// <param name='count'>
	/// The number of total cells
	/// </param>
	/// <param name='cellsPerEntry'>
	/// The number of cells that ought to be next to each other
	/// </param>
	/// <param name='baseOffset'>
	/// Vertical offset from the top or horizontal offset from the left of the scrollview
	/// </param>
	/// <param name='wrapContent'>
	/// UIWrapContent component to trigger updates from. This is needed for UIWrapContentExtended, used by GemGridController
	/// Worth noting that if this is null, some entries might get clipped incorrectly
	/// </param>
	public static void JumpToCell(this UIScrollView scrollView, int cellIdx, float entrySize, int count, int cellsPerEntry = 1, float baseOffset = 0f, UIWrapContentExtended wrapContent = null)
	{
		// A zero value would divide by zero below. Negative values are not checked.
		if(cellsPerEntry == 0 || entrySize == 0)
		{
			return;
		}
		
		//Calculate the index of the entry that CONTAINS the cell at the given index
		float entryIdx = cellIdx / cellsPerEntry;
		Vector3 destination = Vector3.zero;
		
		//Calculates the total number of displayable entries that the scrollView is capable of showing at any given time
		//This is the number of entries that are being displayed after the scrollview has reached its boundaries
		//I.e It does not include the number of scrolling entries
		float visibleEntryCount = -1;
		if (scrollView.canMoveVertically)
		{
			visibleEntryCount = scrollView.panel.height / entrySize;	
		}
		else
		{
			visibleEntryCount = scrollView.panel.width / entrySize;
		}
		
		//The total number of entries in the content.
		//The grid at given cellsPerEntry may have a total number of 5 columns, where the last row could consist of 0-4 items (the grid entries are 5 items wide, including empty ones)
		float containerEntries = count / cellsPerEntry;
		
		// Example: with 20 entries, a panel 400 high and entries 100 high, visible is 4 and the
		// ratio is 5. A ratio under 1 means all the content fits.
		double contentToPanelRowRatio = containerEntries / Math.Floor(visibleEntryCount);
		
		float offset = 0f;
		
		double scrollFactor = entryIdx / Math.Floor(visibleEntryCount);
		
		// Targets within the last page clamp to the end of the content, so the view does not
		// scroll past the bottom.
		if (contentToPanelRowRatio >= 1 && scrollFactor >= contentToPanelRowRatio)
		{
			offset = (containerEntries - visibleEntryCount + 1) * entrySize + baseOffset;
		}
		 else
		{
			entryIdx = Mathf.Round(entryIdx);
			visibleEntryCount = Mathf.Round(visibleEntryCount);
			
			scrollFactor = Mathf.Round(entryIdx / visibleEntryCount);
			
			// The target snaps down to the start of its page. Example: entry 6 with 4 visible goes
			// to entry 4, which gives an offset of 400 plus baseOffset.
			float mod = entryIdx % visibleEntryCount;
			if (mod > 0)
			{
				entryIdx -= mod;
				scrollFactor = Mathf.Round(entryIdx / visibleEntryCount);
			}
			
			offset = (float)(scrollFactor * visibleEntryCount * entrySize) + baseOffset;
		}
		
		// The axis is chosen by canMoveVertically, the same check used for the visible count.
		if(scrollView.canMoveVertically)
		{
			destination.y = offset;
			//Bump momentum up barely to trigger momentum updates in the scrollView
			scrollView.currentMomentum = new Vector3(0f, momentumCorrection, 0f);
		}
		else
		{
			destination.x = offset;
			//Bump momentum up barely to trigger momentum updates in the scrollView
			scrollView.currentMomentum = new Vector3(momentumCorrection, 0f, 0f);
		}
		
		// The correction routine starts only after the spring reaches the destination.
		SpringPanel.Begin(scrollView.panel.gameObject, destination, autoJumpStrength, () => {
			scrollView.StartCoroutine(MomentumCorrectionRoutine(scrollView, wrapContent));
		});
	}
	
	/// <summary>
	/// After this routine has finished running, it is safe to surmise that momentum has dropped and content width/height won't change anymore
	/// </summary>
	/// <returns>The <see cref="IEnumerator"/> for the correction routine.</returns>
	/// <param name='scrollView'>
	/// The scroll view to dampen momentum on.
	/// </param>
	/// <param name='wrapContent'>
	/// An UIWrapContent component to force-update items on.
	/// </param>
	private static IEnumerator MomentumCorrectionRoutine(UIScrollView scrollView, UIWrapContentExtended wrapContent)
	{
		//This dampens the momentum of the scroll after the SpringPanel has reached its destination.
		//Without this, the scroll content might move in the opposite direction or continue to another entry or two by updating
		//panel boundaries when resizing content on the inner script functions
		yield return new WaitForSeconds(momentumCorrectionDelay);
		
		// The same small momentum is applied in reverse to cancel the earlier nudge.
		if (scrollView.canMoveVertically)
		{
			scrollView.currentMomentum = new Vector3(0f, -momentumCorrection, 0f);
		}
		else
		{
			scrollView.currentMomentum = new Vector3(-momentumCorrection, 0f, 0f);
		}
		
		//In case the content is wrapped
		if (wrapContent != null)
		{
			wrapContent.UpdateAllItems();
		}
	}
}
