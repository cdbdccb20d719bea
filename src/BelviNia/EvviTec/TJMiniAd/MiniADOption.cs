/*
 * Three small enums naming ad kinds, link targets and display styles.
 */
using UnityEngine;

namespace BelviNia.EvviTec.TJMiniAd
{
	public enum ADTYPE
	{
		icon,
		insert
	}
	public enum URLTYPE
	{
		app,
		h5
	}
	public enum SHOWSTYLE
	{
		icon,
		floating
	}
}
