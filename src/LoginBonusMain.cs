/*
 * Runs the daily login-bonus screen: on start it grants the reward for the current day of a
 * seven-day cycle kept in PlayerPrefs and advances the cycle, and once witeTime seconds have
 * passed a click loads the main scene.
 */
using UnityEngine;

public class LoginBonusMain : MonoBehaviour {

	public LoginBonusCheck check;
	public LoginBonusText bonusText;

	/// <summary>
	/// Zero-based position in the seven-day cycle, from 0 to 6.
	/// </summary>
	int bonusLoginDay;

	float timer = 0.0f;
	public float witeTime = 1.0f;

	void Start()
	{
		LoginBonus();
	}

	void Update()
	{
		// Clicks made before witeTime has passed are ignored.
		if(timer <= witeTime)
		{
			timer += Time.deltaTime;
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				GameManager.Instance.LoadLevel ("main", "Main", 0.3f);
			}
		}
	}


	private void LoginBonus()
	{
		// A stored day of 0 grants day 1's reward and shows the sprites for day 1; a stored 6
		// grants day 7 and wraps back to 0.
		bonusLoginDay = PlayerPrefs.GetInt("BONUSLOGINDAY", 0);

		check.SetSpriteObjs( bonusLoginDay + 1 );
		Bonus( bonusLoginDay + 1 );

		// The text takes the zero-based index, while the sprites and the reward use the one-based
		// day.
		bonusText.SetText(bonusLoginDay);

		bonusLoginDay ++ ;
		if(bonusLoginDay >= 7)
		{
			bonusLoginDay = 0;
		}

		PlayerPrefs.SetInt("BONUSLOGINDAY" , bonusLoginDay );
		// Stores today's date as text under LOGINDAY and saves all keys together.
		PlayerPrefs.SetString( "LOGINDAY" , System.DateTime.Today.ToString());
		PlayerPrefs.Save();

		//広告の視聴状況をリセット
		AdvertisementManager.GetInstance().ResetCountOfPlayMovie();
	}

	/// <summary>
	/// Maps the one-based day to a reward: days 1, 3 and 5 give item IDs 1, 2 and 3, days 2 and 6
	/// give a stamp card, day 4 a heart and day 7 a pay item; any other day grants nothing.
	/// </summary>
	private void Bonus(int day)
	{
		switch(day)
		{
			case 1:
				BonusAddItem( 1 );
				break;

			//スタンプカード 　１
			case 2:
				BonusAddStampCard();
				break;

			case 3:
				BonusAddItem( 2 );
				break;

			case 4:
				BonusAddHeart();
				break;

			case 5:
				BonusAddItem( 3 );
				break;

			//スタンプカード 　１
			case 6:
				BonusAddStampCard();
				break;

			case 7:
				BonusAddPayItem();
				break;
		}
	}

	private void BonusAddHeart()
	{
		PlayerDateManager.Instance.AddHeart(1);
	}
	private void BonusAddStampCard()
	{
		StampDateManager.Instance.AddStampCard(1);
	}
	private void BonusAddItem( int ID)
	{
        ItemDateManager.Instance.AddItemNumberOfPossession(ID, 1);
	}
	private void BonusAddPayItem()
	{
		ChargeItemManager.GetInstance().AddDonyatsubouCount(1);
		ChargeItemManager.GetInstance().SaveChargeItem();
	}
}
