/*
 * Holds the serialized references for the hegemony activity panel: title, condition text, rank
 * rows, award items, and the panels for rank and matching. It contains no logic, and every field
 * is filled in the inspector.
 */
using UnityEngine;

public class HegemonyBindingParams : BindingParams {
    [SerializeField]
    UISprite Title;

    [SerializeField]
    UILabel Condition;

    [SerializeField]
    UILabel[] RankPlayer;

    [SerializeField]
    GameObject[] AwardItem;

    [SerializeField]
    GameObject RankBorder;

    [SerializeField]
    GameObject RankPanel;

    [SerializeField]
    GameObject MatchPanel;

    [SerializeField]
    GameObject MatchButton;

    [SerializeField]
    CustomGrid RankGrid;

    [SerializeField]
    GameObject SelfRankItem;

    [SerializeField]
    GameObject MatchState;

    [SerializeField]
    GameObject SlicedMatch;

    [SerializeField]
    GameObject SlicedRank;

    [SerializeField]
    GameObject SlicedTitle;
}
