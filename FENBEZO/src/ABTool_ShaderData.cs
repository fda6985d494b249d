/*
 * One entry of ABTool_ShaderDataList, the asset-bundle tool's shader list. Nothing in the game reads
 * an entry's contents, so it carries no fields.
 */
using System;

[Serializable]
public class ABTool_ShaderData
{
}
