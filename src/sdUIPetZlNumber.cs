/*
 * Shows a non-negative integer as up to six digit sprites named zl0 through zl9 on children
 * num0..num5. SetPetPowerValue splits the value into decimal digits and fills them from num5,
 * which always holds the leading digit, downward. It also hides the unused children and places the
 * shown ones. SetPicNum and SetPicUnVisible do the per-child sprite and visibility work.
 */
using UnityEngine;

public class sdUIPetZlNumber : MonoBehaviour {

    /// <summary>
    /// Horizontal pitch between digits in local units; it also fixes the centre of every layout at
    /// -2.5 times this value.
    /// </summary>
    public int iNumWidth = 16;
	
	// Use this for initialization
	void Awake ()
    {
	
	}

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update () {
    }


    void OnClick()
    {
    }


    /// <summary>
    /// Children are found by name on every call. The last digit sits at startPosition and each more
    /// significant one sits iNumWidth further left, ending at num5. For n digits, startPosition is
    /// -(6 - n) * iNumWidth / 2, which keeps the group centred at -2.5 * iNumWidth. For example,
    /// with width 16 the value 1234 puts 4 at -16, 3 at -32, 2 at -48 and 1 at -64, centred on -40.
    /// Negative values show as 0.
    /// </summary>
    public void SetPetPowerValue(int iValue)
    {
        GameObject num0 = base.gameObject.transform.FindChild("num0").gameObject as GameObject;
        GameObject num1 = base.gameObject.transform.FindChild("num1").gameObject as GameObject;
        GameObject num2 = base.gameObject.transform.FindChild("num2").gameObject as GameObject;
        GameObject num3 = base.gameObject.transform.FindChild("num3").gameObject as GameObject;
        GameObject num4 = base.gameObject.transform.FindChild("num4").gameObject as GameObject;
        GameObject num5 = base.gameObject.transform.FindChild("num5").gameObject as GameObject;

        if (num0 == null || num1 == null || num2 == null || num3 == null || num4 == null || num5 == null)
        {
            return;
        }


        if (iValue < 0)
        {
            iValue = 0;
        }

        if (iValue < 10)
        {
            SetPicNum(num5, iValue);
            SetPicUnVisible(num4);
            SetPicUnVisible(num3);
            SetPicUnVisible(num2);
            SetPicUnVisible(num1);
            SetPicUnVisible(num0);

            // Integer division truncates toward zero for odd widths, e.g. width 15 gives -75 / 2 =
            // -37.
            int startPosition = -1 * this.iNumWidth * 5 / 2;
            num5.transform.localPosition = new Vector3(startPosition, 0, 0);
        }
        else if(iValue >= 10 && iValue < 100)
        {
            // Example: 47 with width 16 puts 4 on num5 at -48 and 7 on num4 at -32.
            int numHight = iValue / 10;
            int numLow = iValue % 10;
            SetPicNum(num5, numHight);
            SetPicNum(num4, numLow);
            SetPicUnVisible(num3);
            SetPicUnVisible(num2);
            SetPicUnVisible(num1);
            SetPicUnVisible(num0);

            int startPosition = -1 * this.iNumWidth * 4 / 2;
            num4.transform.localPosition = new Vector3(startPosition, 0, 0);
            num5.transform.localPosition = new Vector3(startPosition - this.iNumWidth, 0, 0);
        }
        else if(iValue >= 100 && iValue < 1000)
        {
            int num_3 = iValue / 100;
            int num_2 = iValue % 100;
            int num_1 = num_2 / 10;
            int num_0 = num_2 % 10;
            SetPicNum(num5, num_3);
            SetPicNum(num4, num_1);
            SetPicNum(num3, num_0);
            SetPicUnVisible(num2);
            SetPicUnVisible(num1);
            SetPicUnVisible(num0);

            int startPosition = -1 * this.iNumWidth * 3 / 2;
            num3.transform.localPosition = new Vector3(startPosition, 0, 0);
            num4.transform.localPosition = new Vector3(startPosition - this.iNumWidth, 0, 0);
            num5.transform.localPosition = new Vector3(startPosition - 2*this.iNumWidth, 0, 0);
        }
        else if(iValue >= 1000 && iValue < 10000)
        {
            // Digits come from repeated / and %: 1234 gives 1, then 234 / 100 = 2, 34 / 10 = 3 and
            // 34 % 10 = 4.
            int num_3 = iValue / 1000;
            int num_23 = iValue % 1000;
            int num_2 = num_23 / 100;
            num_23 = num_23 % 100;
            int num_1 = num_23 / 10;
            int num_0 = num_23 % 10;

            SetPicNum(num5, num_3);
            SetPicNum(num4, num_2);
            SetPicNum(num3, num_1);
            SetPicNum(num2, num_0);
            SetPicUnVisible(num1);
            SetPicUnVisible(num0);

            int startPosition = -1 * this.iNumWidth;
            num2.transform.localPosition = new Vector3(startPosition, 0, 0);
            num3.transform.localPosition = new Vector3(startPosition - this.iNumWidth, 0, 0);
            num4.transform.localPosition = new Vector3(startPosition - 2 * this.iNumWidth, 0, 0);
            num5.transform.localPosition = new Vector3(startPosition - 3 * this.iNumWidth, 0, 0);
        }
        else if(iValue >= 10000 && iValue < 100000)
        {
            int num_4 = iValue / 10000;
            int num_34 = iValue % 10000;
            int num_3 = num_34 / 1000;
            num_34 = num_34 % 1000;
            int num_2 = num_34 / 100;
            num_34 = num_34 % 100;
            int num_1 = num_34 / 10;
            int num_0 = num_34 % 10;


            SetPicNum(num5, num_4);
            SetPicNum(num4, num_3);
            SetPicNum(num3, num_2);
            SetPicNum(num2, num_1);
            SetPicNum(num1, num_0);
            SetPicUnVisible(num0);

            int startPosition = -1 * this.iNumWidth / 2;
            num1.transform.localPosition = new Vector3(startPosition, 0, 0);
            num2.transform.localPosition = new Vector3(startPosition - this.iNumWidth, 0, 0);
            num3.transform.localPosition = new Vector3(startPosition - 2 * this.iNumWidth, 0, 0);
            num4.transform.localPosition = new Vector3(startPosition - 3 * this.iNumWidth, 0, 0);
            num5.transform.localPosition = new Vector3(startPosition - 4 * this.iNumWidth, 0, 0);
        }
        else if(iValue >= 100000 && iValue < 1000000)
        {
            int num_5 = iValue / 100000;
            int num_45 = iValue % 100000;
            int num_4 = num_45 / 10000;
            num_45 = num_45 % 10000;
            int num_3 = num_45 / 1000;
            num_45 = num_45 % 1000;
            int num_2 = num_45 / 100;
            num_45 = num_45 % 100;
            int num_1 = num_45 / 10;
            int num_0 = num_45 % 10;

            SetPicNum(num5, num_5);
            SetPicNum(num4, num_4);
            SetPicNum(num3, num_3);
            SetPicNum(num2, num_2);
            SetPicNum(num1, num_1);
            SetPicNum(num0, num_0);
            
            int startPosition = 0;
            num0.transform.localPosition = new Vector3(startPosition, 0, 0);
            num1.transform.localPosition = new Vector3(startPosition - this.iNumWidth, 0, 0);
            num2.transform.localPosition = new Vector3(startPosition - 2 * this.iNumWidth, 0, 0);
            num3.transform.localPosition = new Vector3(startPosition - 3 * this.iNumWidth, 0, 0);
            num4.transform.localPosition = new Vector3(startPosition - 4 * this.iNumWidth, 0, 0);
            num5.transform.localPosition = new Vector3(startPosition - 5 * this.iNumWidth, 0, 0);
        }
        else
        {
            // From 1,000,000 up the display saturates at 999999, laid out like the six-digit case.
            SetPicNum(num5, 9);
            SetPicNum(num4, 9);
            SetPicNum(num3, 9);
            SetPicNum(num2, 9);
            SetPicNum(num1, 9);
            SetPicNum(num0, 9);

            int startPosition = 0;
            num0.transform.localPosition = new Vector3(startPosition, 0, 0);
            num1.transform.localPosition = new Vector3(startPosition - this.iNumWidth, 0, 0);
            num2.transform.localPosition = new Vector3(startPosition - 2 * this.iNumWidth, 0, 0);
            num3.transform.localPosition = new Vector3(startPosition - 3 * this.iNumWidth, 0, 0);
            num4.transform.localPosition = new Vector3(startPosition - 4 * this.iNumWidth, 0, 0);
            num5.transform.localPosition = new Vector3(startPosition - 5 * this.iNumWidth, 0, 0);
        }
    }

    /// <summary>
    /// Assigns sprite zl plus the digit and shows the child. Digits outside 0..9 and null objects
    /// are ignored, leaving the child as it was. The child must carry a UISprite.
    /// </summary>
    public void SetPicNum(GameObject obj, int iNum)
    {
        if (obj != null)
        {
            if (iNum >= 0 && iNum <= 9)
            {
                string numStr = string.Format("zl{0}", iNum);
                obj.GetComponent<UISprite>().spriteName = numStr;
                obj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides a digit child without touching its sprite or position; null is ignored.
    /// </summary>
    public void SetPicUnVisible(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }



}
