/*
 * Static helpers: one cuts a single cell out of a texture laid out as an even grid and returns it
 * as a sprite, and the other formats a number of seconds as minutes and zero-padded seconds.
 */
using UnityEngine;

/// <summary>
/// DivideTexture splits both width and height into divideNum cells and counts column from the top:
/// a 512-pixel square with divideNum 4, row 1 and column 0 gives a 128-pixel rect at x 128, y 384.
/// </summary>
public static class Utility
{
	//指定された範囲を切り抜いたスプライトを返す。
	//divideNum : 画像の横の分割数
	//row : 横の並び数(0〜
	//column : 縦の並び数(0〜
	//pivot : 画像の左下が(0,0)の相対値
	public static Sprite DivideTexture(Texture2D texture, int divideNum, int row, int column, Vector2 pivot)
	{
		//コマの幅、高さを求める
		Vector2 size = new Vector2(texture.width / (float)divideNum, texture.height / (float)divideNum);
		
		//切り抜く範囲
		Rect rect = new Rect(size.x * row, texture.height - size.y * (column + 1), size.x, size.y);
		
		//切り抜き後、画像のサイズがオブジェクトのサイズと同じになるように
		return Sprite.Create(texture, rect, pivot);
	}

	//文字列のsecondTextに値を設定　引数 数値 文字
	public static string FloatToTimeText(float time)
	{
		// Fractions of a second are dropped, so 125.7 gives minute 2 and second 5, and the text
		// becomes "2 : 05".
		int minute = (int)(time / 60);
		int second = (int)(time % 60);

		string timeText = minute + " : ";
		//一桁のとき
		if(second < 10)
		{
			timeText += "0" + second;
		}
		else
		{
			timeText += second;
		}
		return timeText;
	}
}
