using UnityEngine;

/// <summary>
/// Controls the drag scroll view.
/// </summary>
public class MyScrollView : MonoBehaviour
{
    private UIScrollView scrollView;            // Scroll view that the script controls
    private int elementsPerPage;                // Num of elements that fit in one page
    public GameObject btnNext;
    public GameObject btnPrevious;
    private int currentScrolledElements;        // Num of elements that we scrolled
    private Vector3 startingScrollPosition;     // First scroll position
    private UIGrid grid;                        // Grid to get the width of the images
    public float springStrength = 8f;           // Strength of the spring for the scroll

    #region Creating the scroll view
    void Start ()
    {
        if (scrollView == null)
        {
            // Get the Scroll view in the object's parents
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            // If there's no scroll view the show an error
            if (scrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " object in order to work", this);
                // Once disabled, scrollView stays null and NextPage and PreviousPage do nothing.
                enabled = false;
                return;
            }
            
            // Calculate the num of steps for the scroll. It's calculated by: scrollView.Width / panelToScrollWidth
            grid = GetComponent<UIGrid>();
            // Requires a UIGrid on this object. Example: clip width 800 and cell width 200 give 4
            // per page, and a partly visible cell is truncated away.
            elementsPerPage = (int)(scrollView.panel.clipRange.z / grid.cellWidth);
            currentScrolledElements = 0;

            // Get the starting scroll position
            startingScrollPosition = scrollView.panel.cachedTransform.localPosition;
        }
    }
	

    void Update()
    {
        
    }
    #endregion

    #region Scroll & buttons functions
    private void MoveBy(Vector3 target)
    {
        if (scrollView != null && scrollView.panel != null)
        {
            SpringPanel.Begin(scrollView.panel.cachedGameObject, startingScrollPosition - target, springStrength);
            
        }
    }

    public void NextPage()
    {
        if (scrollView != null && scrollView.panel != null)
        {
            currentScrolledElements += elementsPerPage;

            // Check if the scroll position is valid
            if (currentScrolledElements > this.transform.childCount - elementsPerPage)
            {
                currentScrolledElements = this.transform.childCount - elementsPerPage;
            }
            // With fewer children than fit on one page, the cap above turns negative.
            if (currentScrolledElements < 0)
            {
                currentScrolledElements = 0;
            }
            float currentScroll = grid.cellWidth * currentScrolledElements;
            print("Next Page " + currentScroll);

            Vector3 target = new Vector3(currentScroll, 0, 0);
            MoveBy(target);
        }
    }

    public void PreviousPage()
    {
        if (scrollView != null && scrollView.panel != null)
        {
            // Steps back a full page from where it is, so from 6 it goes to 2.
            currentScrolledElements -= elementsPerPage;

            // Check if the scroll position is valid
            if (currentScrolledElements < 0)
            {
                currentScrolledElements = 0;
            }
            float currentScroll = grid.cellWidth * currentScrolledElements;
            print("Previous Page " + currentScroll);

            Vector3 target = new Vector3(currentScroll, 0, 0);
            MoveBy(target);
        }

    }

    public void ResetNextScroll()
    {
    }

    private void SetButtonsTween(float nextScroll)
    {
        // Only the exact values 0 and 400 change the buttons; any other value leaves them as they
        // are.
        if (nextScroll == 0f)
        {
            btnNext.GetComponent<TweenPosition>().PlayForward();
            btnPrevious.GetComponent<TweenPosition>().enabled = false;
        }
        else if (nextScroll == 400f)
        {
            btnPrevious.GetComponent<TweenPosition>().PlayForward();
            btnNext.GetComponent<TweenPosition>().enabled = false;
        }
    }
    #endregion
}
