// Stand-in for the web view plugin's component: no web view exists here.
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
}
