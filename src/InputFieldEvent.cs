using UnityEngine;
using UnityEngine.UI;

/// <summary>Suit le focus de l'InputField : la molette (et le zoom clavier) reste bloquée tant qu'il l'a (DeselectionnerAll le rend au clic dans la scène).</summary>
public class InputFieldEvent : MonoBehaviour
{
	public bool focus;
	private bool focusPrec;

	void Update()
	{
		bool f = GetComponent<InputField>().isFocused;
		if (f == focusPrec)
			return;
		focusPrec = focus = f;
		MouseOrbit.lockWheel = f;
		if (f)
			DeselectionnerAll.forFocus = this;
	}
}
