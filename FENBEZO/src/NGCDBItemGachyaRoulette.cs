/*
 * A serializable row type with no fields.
 */
using System;

[Serializable]
public class NGCDBItemGachyaRoulette
{
}
