using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBRewardSetTable
{
}
