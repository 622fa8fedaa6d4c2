/*
 * Draws integers as rows of digit sprites cloned from the copy template and centres each row
 * horizontally. Digit sprites are pooled in sorted dictionaries keyed by digit position, reused on
 * later calls, and hidden when a number has fewer digits. The two-argument overload lays out
 * score, then the arrow, then deltScore, sized by sprite widths. The one-argument overload lays
 * out score alone with fixed spacing, and both share the score pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdScoreShow : MonoBehaviour {
	public UISprite copy;
	public UISprite arrow;

	/// <summary>
	/// Score digit sprites keyed by position, where 0 is the ones digit. compareList holds the
	/// deltScore digits the same way.
	/// </summary>
	private SortedDictionary<int, UISprite> list = new SortedDictionary<int, UISprite>();
	private SortedDictionary<int, UISprite> compareList = new SortedDictionary<int, UISprite>();


	public void ShowScore(int score,int deltScore){
		int cou = 0;
		int divde=10;
		// The ones digit comes first, so a score of 0 still gets one digit sprite.
		int rang =score%divde;
		int befor_rang = rang;
		if(list.Count>0){
			UISprite numberBg=list[0];
			numberBg.spriteName="zl"+rang;
			numberBg.gameObject.SetActive(true);
			cou++;
		}
		else{
			GameObject bbb= GameObject.Instantiate(copy.gameObject) as GameObject;
			bbb.transform.parent = copy.transform.parent;
			bbb.transform.localScale=new Vector3(1,1,1);
			bbb.transform.localPosition=copy.transform.localPosition;
			UISprite numberBg= bbb.GetComponent<UISprite>();
			numberBg.spriteName="zl"+rang;
			list.Add(cou,numberBg);
			cou++;
		}
		int speed=score/divde;
		while(speed>0){
			divde*=10;
			// Each pass takes the next higher digit. Score 352 gives 2 first, then (52-2)*10/100 =
			// 5, then (352-52)*10/1000 = 3, and stops once score/divde is 0, leaving cou at the
			// digit count, 3.
			rang =(score%divde-befor_rang)*10/divde;
			befor_rang= score%divde;
			if(list.Count>cou){
				UISprite numberBg=list[cou];
				numberBg.spriteName="zl"+rang;
				numberBg.gameObject.SetActive(true);
			}
			else{
				GameObject bbb= GameObject.Instantiate(copy.gameObject) as GameObject;
				bbb.transform.parent = copy.transform.parent;
				bbb.transform.localScale=new Vector3(1,1,1);
				bbb.transform.localPosition=copy.transform.localPosition;
				UISprite numberBg= bbb.GetComponent<UISprite>();
				numberBg.spriteName="zl"+rang;
				list.Add(cou,numberBg);
			}
			speed=score/divde;
			cou++;
		}
		int nowWidth=0;
		foreach(KeyValuePair<int,UISprite> kv in list){
			int key = kv.Key;
			UISprite value = kv.Value;
			// Positions at or beyond the digit count are left over from a longer earlier number
			// and are hidden. Visible ones are resized to their sprite and add their width less 5
			// for overlap.
			if(key>=cou){
				value.gameObject.SetActive(false);
			}
			else{
				value.MakePixelPerfect();
				nowWidth+=value.width;
				nowWidth-=5;
			}
		}
		int compareCou = 0;
		
		divde=10;
		rang = deltScore%divde;
		befor_rang = rang;
		if(compareList.Count>0){
			UISprite numberBg=compareList[0];
			numberBg.spriteName="zl"+rang;
			numberBg.gameObject.SetActive(true);
			compareCou++;
		}
		else{
			GameObject bbb= GameObject.Instantiate(copy.gameObject) as GameObject;
			bbb.transform.parent = copy.transform.parent;
			bbb.transform.localScale=new Vector3(1,1,1);
			bbb.transform.localPosition=copy.transform.localPosition;
			UISprite numberBg= bbb.GetComponent<UISprite>();
			numberBg.spriteName="zl"+rang;
			
			compareList.Add(compareCou,numberBg);
			compareCou++;
		}
		speed=deltScore/divde;
		while(speed>0){
			divde*=10;
			rang =(deltScore%divde-befor_rang)*10/divde;
			befor_rang= deltScore%divde;
			if(compareList.Count>compareCou){
				UISprite numberBg=compareList[compareCou];
				numberBg.spriteName="zl"+rang;
				numberBg.gameObject.SetActive(true);
			}
			else{
				GameObject bbb= GameObject.Instantiate(copy.gameObject) as GameObject;
				bbb.transform.parent = copy.transform.parent;
				bbb.transform.localScale=new Vector3(1,1,1);
				bbb.transform.localPosition=copy.transform.localPosition;
				UISprite numberBg= bbb.GetComponent<UISprite>();
				numberBg.spriteName="zl"+rang;
				compareList.Add(compareCou,numberBg);
			}
			speed=deltScore/divde;
			compareCou++;
		}
		foreach(KeyValuePair<int,UISprite> kv in compareList){
			int key = kv.Key;
			UISprite value = kv.Value;
			if(key>=compareCou){
				value.gameObject.SetActive(false);
			}
			else{
				value.MakePixelPerfect();
				nowWidth+=value.width;
				nowWidth-=5;
			}
		}
		
		// Adds the template's and the arrow's widths with fixed trims, then moves the template
		// left by half the total so the row is centred on x = 0.
		nowWidth += copy.width - 60;
		nowWidth += arrow.width;
		Vector3 pos = copy.transform.localPosition;
		pos.x = -( nowWidth / 2 );
		copy.transform.localPosition = pos;
		pos.x += copy.width - 35;
		// Walks from the highest digit down so the most significant digit sits leftmost, each step
		// advancing by width less 5.
		cou--;
		for(int k = cou;k>=0;--k){
			UISprite bg = list[k];
			if(!bg.gameObject.activeSelf){
				break;
			}
			bg.transform.localPosition = pos;
			pos.x += (bg.width - 5);
		}
		// The arrow follows the score digits, and the deltScore digits follow the arrow in the
		// same way.
		pos.x += 2;
		arrow.transform.localPosition = pos;
		pos.x += arrow.width - 10;
		compareCou--;
		for(int k = compareCou; k >= 0; --k){
			UISprite bg = compareList[k];
			if(!bg.gameObject.activeSelf){
				break;
			}
			
			bg.transform.localPosition = pos;
			
			pos.x += bg.width - 5;
		}
	}

	/// <summary>
	/// In this variant MakePixelPerfect runs only when a sprite is first cloned, and the spacing is
	/// fixed instead of read from sprite widths.
	/// </summary>
	public void ShowScore(int score){
		int cou = 0;
		int divde=10;
		int rang =score%divde;
		int befor_rang = rang;
		if(list.Count>0){
			UISprite numberBg=list[0];
			numberBg.spriteName="zl"+rang;
			numberBg.gameObject.SetActive(true);
			cou++;
		}
		else{
			GameObject bbb= GameObject.Instantiate(copy.gameObject) as GameObject;
			bbb.transform.parent = copy.transform.parent;
			bbb.transform.localPosition=copy.transform.localPosition;
			UISprite numberBg= bbb.GetComponent<UISprite>();
			numberBg.spriteName="zl"+rang;
			numberBg.MakePixelPerfect();
			bbb.transform.localScale=new Vector3(1,1,1);
			
			
			list.Add(cou,numberBg);
			cou++;
		}
		int speed=score/divde;
		while(speed>0){
			divde*=10;
			rang =(score%divde-befor_rang)*10/divde;
			befor_rang= score%divde;
			if(list.Count>cou){
				UISprite numberBg=list[cou];
				numberBg.spriteName="zl"+rang;
				numberBg.gameObject.SetActive(true);
			}
			else{
				GameObject bbb= GameObject.Instantiate(copy.gameObject) as GameObject;
				bbb.transform.parent = copy.transform.parent;
				bbb.transform.localPosition=copy.transform.localPosition;
				UISprite numberBg= bbb.GetComponent<UISprite>();
				numberBg.spriteName="zl"+rang;
				numberBg.MakePixelPerfect();
				bbb.transform.localScale=new Vector3(1,1,1);
				
				list.Add(cou,numberBg);
			}
			speed=score/divde;
			cou++;
		}
		// Starts from 140 and adds 28 per visible digit. For 352 that is 140 + 84 = 224, so the
		// template moves to -112 + 20 = -92.
		int nowWidth=140;
		foreach(KeyValuePair<int,UISprite> kv in list){
			int key = kv.Key;
			UISprite value = kv.Value;
			if(key>=cou){
				value.gameObject.SetActive(false);
			}
			else{
				value.gameObject.SetActive(true);
				nowWidth+=28;
			}
		}
		
		Vector3 pos = copy.transform.localPosition;
		pos.x = -( nowWidth / 2 ) + 20;
		copy.transform.localPosition = pos;
		// Digits start after the template and are placed highest first in steps of 28.
		pos.x += copy.width - 20;
		cou--;
		for(int k = cou;k>=0;--k){
			UISprite bg = list[k];
			if(!bg.gameObject.activeSelf){
				break;
			}
			bg.transform.localPosition = pos;
			pos.x += 28;
		}
	}
}
