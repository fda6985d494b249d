/*
 * Empty subclass of ComBSObject from which the trap and tower objects derive.
 */
using UnityEngine;

public class ComBSStructureObject : ComBSObject
{
}
