////////////////////////////////////////////////////////////////
//
// ShikakeSuji.cs
//
////////////////////////////////////////////////////////////////
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Declares no fields or methods, so attaching it adds no behaviour of its own.
/// </summary>
public class ShikakeSuji : MonoBehaviour {

}
