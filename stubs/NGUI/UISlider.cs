// Stand-in for the NGUI UI library: UISlider, a progress bar the user can drag.
public class UISlider : UIProgressBar
{
}
