/*
 * Switches GL wireframe on before this camera renders and off afterwards.
 */
using UnityEngine;
public class Wireframe : MonoBehaviour
{
	void OnPreRender()
	{
		GL.wireframe = true;
	}
	void OnPostRender()
	{
		GL.wireframe = false;
	}
}       
