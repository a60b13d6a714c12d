using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button with no click behaviour; str and type are not read here.
/// </summary>
public class FoundItem : MonoBehaviour
{
	public int str, type;
	Button Btn;
	private void Start()
	{
		Btn = gameObject.GetComponent<Button>();
		Btn.onClick.AddListener(delegate () { OnClick(); });
	}
	public void OnClick()
	{
	}
}
