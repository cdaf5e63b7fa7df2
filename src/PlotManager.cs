using UnityEngine;

public class PlotManager : MonoBehaviour 
{
	// Whether a plot is playing, and how far the plot has come.
	public  static  bool  bo_Plot;
	public  static  int   PlotID;
}
