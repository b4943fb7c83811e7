/*
 * Draws a reward through the getter, grants it and fills the result panel with its sprite, tag and
 * name. SetMiniGameReward calls GetReward first and then reads rewardType and rewardID, so each
 * call is a fresh draw and a fresh grant. Items, stamps, hearts and the paid item are added here.
 * Neko and goods are already marked released by the getter and are only shown. Each branch also
 * sets a SaveManager flag named after the reward.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ミニゲームの報酬をセットする
/// </summary>
public class MiniGameRewardSet : MonoBehaviour {

    public Image image;
    public MiniGameRewardGetter getter;
    public Image tagImage;
    /// <summary>
    /// Index 1 is the tag for neko rewards; index 0 is used for every other reward.
    /// </summary>
    public Sprite[] tagSprite;

    public Text rewardName;

    public void ActiveSet(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    /// <summary>
    /// 報酬セッティング
    /// </summary>
    public void SetMiniGameReward()
    {
        getter.GetReward();

        MiniGameRewardGetter.REWARD_TYPE rewardType = getter.rewardType;
        int rewardID = getter.rewardID;
        string spriteName;
        switch(rewardType)
        {
            case MiniGameRewardGetter.REWARD_TYPE.ITEM1:
                // rewardID here is 1, 2 or 3, as set by the getter, so the item with that ID gains
                // one.
                ItemDateManager.Instance.AddItemNumberOfPossession(rewardID, 1);
                spriteName = ItemDateManager.Instance.GetCheckSpriteName(rewardID);
                image.sprite = AssetManager.instance.GetSpriteFromBundle("itemresouce", spriteName);
                tagImage.sprite = tagSprite[0];
                // The key is built from the ID; for example, rewardID 2 gives RewardItem2.
                SaveManager.Instance.SetInt("RewardItem" + rewardID, 1, false);
                rewardName.text = "ねこ用クッキー １個";
                break;
            case MiniGameRewardGetter.REWARD_TYPE.ITEM2:
                ItemDateManager.Instance.AddItemNumberOfPossession(rewardID, 1);
                spriteName = ItemDateManager.Instance.GetCheckSpriteName(rewardID);
                image.sprite = AssetManager.instance.GetSpriteFromBundle("itemresouce", spriteName);
                tagImage.sprite = tagSprite[0];
                SaveManager.Instance.SetInt("RewardItem" + rewardID, 1, false);
                rewardName.text = "ねこ用ミルク １個";
                break;
            case MiniGameRewardGetter.REWARD_TYPE.ITEM3:
                ItemDateManager.Instance.AddItemNumberOfPossession(rewardID, 1);
                spriteName = ItemDateManager.Instance.GetCheckSpriteName(rewardID);
                image.sprite = AssetManager.instance.GetSpriteFromBundle("itemresouce", spriteName);
                tagImage.sprite = tagSprite[0];
                SaveManager.Instance.SetInt("RewardItem" + rewardID, 1, false);
                rewardName.text = "ねこ用ささみ １個";
                break;
            // The neko was released in GetReward; here it is only displayed and flagged.
            case MiniGameRewardGetter.REWARD_TYPE.NEKOM:
                image.sprite = NekoDateManager.Instance.GetCheckSprite(rewardID);
                tagImage.sprite = tagSprite[1];
                SaveManager.Instance.SetInt("RewardNeko" + rewardID, 1, false);
                rewardName.text = NekoDateManager.Instance.GetNekoName(rewardID);
                break;
            case MiniGameRewardGetter.REWARD_TYPE.NEKOS:
                image.sprite = NekoDateManager.Instance.GetCheckSprite(rewardID);
                tagImage.sprite = tagSprite[1];
                SaveManager.Instance.SetInt("RewardNeko" + rewardID, 1, false);
                rewardName.text = NekoDateManager.Instance.GetNekoName(rewardID);
                break;
            // Also reached when a neko draw had no neko left, because the getter then reports
            // STAMP.
            case MiniGameRewardGetter.REWARD_TYPE.STAMP:
                StampDateManager.Instance.AddStamp();
                image.sprite = AssetManager.instance.GetSpriteFromBundle("minigamerewardresouce","goods_stamp");
                tagImage.sprite = tagSprite[0];
                SaveManager.Instance.SetInt("RewardStamp", 1, false);
                rewardName.text = "にくきゅうスタンプ １個";
                break;
            case MiniGameRewardGetter.REWARD_TYPE.HP:
                image.sprite = AssetManager.instance.GetSpriteFromBundle("minigamerewardresouce", "goods_tairyoku");
                tagImage.sprite = tagSprite[0];
                PlayerDateManager.Instance.AddHeart(1);
                SaveManager.Instance.SetInt("RewardHP", 1, false);
                rewardName.text = "ハート １個";
                break;
            case MiniGameRewardGetter.REWARD_TYPE.PAYITEM:
                image.sprite = AssetManager.instance.GetSpriteFromBundle("minigamerewardresouce", "goods_donya");
                tagImage.sprite = tagSprite[0];
                SaveManager.Instance.SetInt("RewardPayItem", 1, false);
                rewardName.text = "どにゃつぼう";
                // The count is saved right after it is added.
                ChargeItemManager.GetInstance().AddDonyatsubouCount(1);
                ChargeItemManager.GetInstance().SaveChargeItem();
                break;
            // Covers the tutorial's goods ID 1 as well as drawn goods; release was already set in
            // GetReward.
            case MiniGameRewardGetter.REWARD_TYPE.GOODS:
                tagImage.sprite = tagSprite[0];
                image.sprite = GoodsDateManager.Instance.GetCheckSprite(rewardID);
                SaveManager.Instance.SetInt("RewardGoods" + rewardID, 1, false);
                rewardName.text = GoodsDateManager.Instance.GetName(rewardID);
                break;
        }
    }
}
