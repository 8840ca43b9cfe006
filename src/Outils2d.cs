/*
 * Holds references to a tools panel and its outilManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Outils2D: MonoBehaviour
{
    public GameObject panelOutils;
    public outilManager managerOutils;
}
