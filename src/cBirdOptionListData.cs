/*
 * Holds the list of bird option records parsed under the BIRD_OPTION key.
 */
using System.Collections.Generic;

public class cBirdOptionListData
{
    public List<cBirdOptionData> BIRD_OPTION { get; set; }
}
