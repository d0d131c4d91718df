/*
 * Measures how large a GameObject's renderer bounds appear on screen: FindBoundCord gives one of
 * the eight box corners per index, and FindWidthInScreen projects each through this object's
 * camera and returns the larger of the on-screen width and height.
 */
using UnityEngine;

public class ScreenCordination : MonoBehaviour {

	/// <summary>
	/// Min and max are kept in the x part of four vectors with y at zero, so Vector2.Distance is a
	/// plain difference; x from 100 to 300 and y from 50 to 450 give width 200, height 400, and 400
	/// is returned.
	/// </summary>
	private float FindWidthInScreen(GameObject _TargetGameObject)
	{
		//左下の座標(取り出される値は0.0)
		Vector2 LeftCorner = new Vector2( Screen.width, 0.0f );
		//右上の座標(取り出される値は Screen.width ,  Screen.height)
		Vector2 RightCorner = new Vector2( 0.0f, 0.0f);
		
		//上下の座標(取り出される値は0.0)
		Vector2 BottomCorner = new Vector2( Screen.height, 0.0f );
		//右上の座標(取り出される値は  Screen.height)
		Vector2 TopCorner = new Vector2( 0.0f, 0.0f);

		Vector2 FindScreenCord;
		//***  8つの頂点で実行
		for( int i = 0; i != 8; i++ )
		{
			FindScreenCord = transform.camera.WorldToScreenPoint( FindBoundCord( i, _TargetGameObject ));		
			//X最大値より大きい場合は値を更新する
			if( FindScreenCord.x > RightCorner.x)
				RightCorner.x = FindScreenCord.x;
			if( FindScreenCord.x < LeftCorner.x)
				LeftCorner.x = FindScreenCord.x;
			
			//Y最大値より大きい場合は値を更新する
			if( FindScreenCord.y > TopCorner.x)
				TopCorner.x = FindScreenCord.y;
			//Y最小値より小さい場合は値を更新する
			if( FindScreenCord.y < BottomCorner.x)
				BottomCorner.x = FindScreenCord.y;
		}		
		//左下と左上のY座標の差を求める(縦幅を求める)
		float Height = Vector2.Distance( TopCorner, BottomCorner);
		// A span larger than the screen is reported as 0, not clamped.
		if( Height > Screen.height ||  Height < 0 )
			Height = 0;
		
		//左下と左上のX座標の差を求める(横幅を求める)
		float Width = Vector2.Distance( RightCorner, LeftCorner);
		if( Width > Screen.width || Width < 0 )
			Width = 0;
		
		if ( Height > Width )
			return Height;
		return Width;
	}
	//***  8つの頂点の中で検索する値が 0～7のどれかを渡して、座標を戻り値として返す
	private Vector3 FindBoundCord( int i, GameObject _GameObject)
	{		
		Bounds Bound = _GameObject.renderer.bounds;		
		
		//バンドデータ内からセンターを取得
		Vector3 center = Bound.center;		
		//バンドデータ内からエクステンドを取得
		Vector3 ex = Bound.extents;

		// Bit 2 of i negates x, bit 1 negates y and bit 0 negates z, so 5 (binary 101) gives
		// center plus (-ex.x, ex.y, -ex.z).
		switch( i)
		{
			case 0:
			//ex.x ex.y ex.z を足してセンター座標を新しく作る
			return center + new Vector3(ex.x, ex.y, ex.z);
			case 1:
			return center + new Vector3(ex.x, ex.y, -ex.z);
			case 2:
			return center + new Vector3(ex.x, -ex.y, ex.z);
			case 3:
			return center + new Vector3(ex.x, -ex.y, -ex.z);
			case 4:
			return center + new Vector3(-ex.x, ex.y, ex.z);
			case 5:
			return center + new Vector3(-ex.x, ex.y, -ex.z);
			case 6:
			return center + new Vector3(-ex.x, -ex.y, ex.z);
			case 7:
			return center + new Vector3(-ex.x, -ex.y, -ex.z);
		default:
			return Vector3.zero;
		}
	}
}
