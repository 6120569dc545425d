/*
 * Contract for controllers that open a UIType view under a parent.
 */
using UnityEngine;

interface ISystemCtrl
{
    void OpenView(UIType type, Transform parent);
}
