/*
 * Numbers the selectable bikes and a rider's five motion states.
 */
using UnityEngine;

public enum PlayerBikes {GANGBIKE = 0, HAYABUSA = 1, HAYABUSA_BLUE = 2 ,HARLEYVROD_DEF = 3,HARLEYVROD_RED = 4}
enum CharacterState {Idle=0,Right=1,Left=2,Dead=3,Falling=4}
