/*
 * Holds the ranking entry that a child boast-confirm button sends along.
 */
using UnityEngine;

public class ResultRankingInfo : MonoBehaviour
{
    public stRankingInfo m_RankingInfo;
}
