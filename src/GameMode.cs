/*
 * Names the four modes a game session can be played in.
 */
using UnityEngine;

public enum GameMode
{
    TiaoZhan,
    Time,
    DuiZhanBout,
    DuiZhanSprint
}
