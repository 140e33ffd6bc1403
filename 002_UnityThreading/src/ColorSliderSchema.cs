/*
 * Data-bundle schema row pairing an integer key with red, green and blue integers.
 */
using UnityEngine;

[DataBundleClassAttribute(DisplayName="Color Slider keys")]
public class ColorSliderSchema {
    
    [DataBundleKeyAttribute(ColumnWidth = 200)]
    public int key;
    public int r;
	public int g;
	public int b;

}
