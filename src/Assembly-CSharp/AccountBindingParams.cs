/*
 * Holds the inspector-assigned widgets of the dungeon result panel in private fields, which
 * DynamicComponent copies by name into the matching dynamic_ fields.
 */
using UnityEngine;


public class AccountBindingParams : BindingParams 
{
    [SerializeField]
    UILabel BaseAward = null;
    [SerializeField]
    UISprite AwarMedal = null;
    [SerializeField]
    AccoutItem[] AccoutList;
    [SerializeField]
    AccoutBaseItem[] AccoutBaseList;
    [SerializeField]
    AccoutMaterialItem[] AccoutMaterailList;
    [SerializeField]
    UIButton ButtonStrent = null;
    [SerializeField]
    UIButton ButtonBack = null;
}
