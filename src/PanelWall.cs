/*
 * Closes the wall's close-up panels by deactivating each object in m_ZoomPanelObjs; ClearScreen is
 * private, so it is reached by message name.
 */
using UnityEngine;

//=====================================================================
//
// 壁パネル
//
//=====================================================================
public class PanelWall : MonoBehaviour
{
	// 壁の拡大パネル
	public GameObject[]	m_ZoomPanelObjs;

	////////////////////////////////////////////////////////////////////
	// 拡大パネルを閉じる
	////////////////////////////////////////////////////////////////////
	private void ClearScreen()
	{
		for ( int i=0; i<m_ZoomPanelObjs.Length; i++ ){
			m_ZoomPanelObjs[i].SetActive(false);
		}
	}
}
