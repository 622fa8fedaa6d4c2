using UnityEngine;
using UnityEngine.UI;

//! 武将列表界面控制类
public class sdUIPetListPnl : MonoBehaviour
{

}
