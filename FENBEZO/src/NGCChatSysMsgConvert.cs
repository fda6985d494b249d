/*
 * Turns a JSON system message into a localized display string. Convert first parses the common
 * Type and SubType, then dispatches on Type to a handler. That handler parses the same JSON again
 * as the request class for its event and pulls out names, items or ids. Handlers that produce text
 * end in FindMsg, which builds a text id from Type and SubType and looks it up with the extracted
 * values as arguments. Some handlers also update game state along the way, such as buff info,
 * guild membership or the guild ban flag. A failed parse, an unlisted type or an unhandled subtype
 * yields null.
 */
using System;
using SolriRel;
using Bratevia.Chatting.GSToMain;

public class NGCChatSysMsgConvert
{
	/// <summary>
	/// parser is passed by ref, so the caller gets the parsed header back along with the text.
	/// </summary>
	public static string Convert(string json, ref NGCChatJsonParser parser)
	{
		if (false == NGCWCFWebResult<NGCChatJsonParser>.GetData(json, ref parser))
		{
			return null;
		}

		// Only the listed types are converted; any other Type falls through to null.
		switch ((E_CATTING_TYPE)parser.Type)
		{
			case E_CATTING_TYPE.BUY_LEADER_BUFF:
				return RegisterBuyDominaterBuff(parser, json);
			case E_CATTING_TYPE.GUILD:
				return Guild(parser, json);
			case E_CATTING_TYPE.ITEM_ENCHANT:
				return EnchantItem(parser, json);
			case E_CATTING_TYPE.ITEM_GET:
				return GetItem(parser, json);
			case E_CATTING_TYPE.NOTICE:
				return Notice(parser, json);
			case E_CATTING_TYPE.OPEN_WORLD_BOSS:
				return SummonWorldBoss(parser, json);
			case E_CATTING_TYPE.REGIST_COOPERATION:
				return RegisterCooperationSummonScroll(parser, json);
		}

		return null;
	}

	private static string FindMsg(NGCChatJsonParser parser, params object[] args)
	{
		var textId = 0;
		// The text id is 9 followed by Type and SubType, each padded to three digits. For example,
		// Type 3 and SubType 12 give "9003012", which parses to 9003012. If the parse fails, the
		// result is null.
		var stringTextId = string.Format("9{0:D3}{1:D3}", (int)parser.Type, (int)parser.SubType);
		if (int.TryParse(stringTextId, out textId))
		{
			return FLLocalizeMgr.Instance.Find(textId, args);
		}

		return null;
	}

	private static string GetItem(NGCChatJsonParser parser, string json)
	{
		// All these acquisition subtypes share one request shape and one argument order: the
		// character name, then the item name.
		switch ((E_SUB_TYPE_ITEM_GET)parser.SubType)
		{
			case E_SUB_TYPE_ITEM_GET.SUMMON_PRIVATE:
			case E_SUB_TYPE_ITEM_GET.SUMMON_TRUST:
			case E_SUB_TYPE_ITEM_GET.SUMMON_COOPERATION:
			case E_SUB_TYPE_ITEM_GET.COMPOSITION:
			case E_SUB_TYPE_ITEM_GET.MAP_PLAY:
			case E_SUB_TYPE_ITEM_GET.RANDOM_BOX:
			case E_SUB_TYPE_ITEM_GET.POST:
			{
				CAcquireItemRequest data = null;
				if (NGCWCFWebResult<CAcquireItemRequest>.GetData(json, ref data))
				{
					// The item string is turned into an NGCItem to get its display name; a null
					// item means no message.
					NGCItem item = NGCItem.CreateItem(data.Item);
					if (item != null)
					{
						return FindMsg(parser, data.Character.Name, item.Name);
					}
				}
			}
			break;
		}

		return null;
	}

	private static string EnchantItem(NGCChatJsonParser parser, string json)
	{
		switch ((E_SUB_TYPE_ITEM_ENCHANT)parser.SubType)
		{
			case E_SUB_TYPE_ITEM_ENCHANT.EQUIP:
			{
				CEnchantItemRequest data = null;
				if (NGCWCFWebResult<CEnchantItemRequest>.GetData(json, ref data))
				{
					NGCItem item = NGCItem.CreateItem(data.Item);
					if (item != null)
					{
						// Only NGCItemEquip exposes Enchant, so any other item type yields null.
						// The arguments are the character name, the item name and the enchant
						// value.
						var itemEquip = item as NGCItemEquip;
						if (null != itemEquip)
						{
							return FindMsg(parser, data.Character.Name, itemEquip.Name, itemEquip.Enchant);
						}
					}
				}
			}
			break;
		}

		return null;
    }

    private static string RegisterCooperationSummonScroll(NGCChatJsonParser parser, string json)
	{
		switch ((E_SUB_TYPE_REGIST_COOPERATION)parser.SubType)
		{
			case E_SUB_TYPE_REGIST_COOPERATION.SCROLL:
			{
				CCooperationItemRequest data = null;
				if (NGCWCFWebResult<CCooperationItemRequest>.GetData(json, ref data))
				{
					NGCItem item = NGCItem.CreateItem(data.Item);
					if (item != null)
					{
						return FindMsg(parser, data.Character.Name, item.Name);
					}
				}
			}
			break;
		}

		return null;
	}

	private static string RegisterBuyDominaterBuff(NGCChatJsonParser parser, string json)
	{
		// The JSON is read as CBuyTowerBattleBuffRequest for any SubType, with no subtype switch.
		CBuyTowerBattleBuffRequest data = null;
		if (NGCWCFWebResult<CBuyTowerBattleBuffRequest>.GetData(json, ref data))
		{
            // Before the text is built, the buff is recorded in CashBuff through a leader-buff
            // record that holds only BuffId. The message then shows the numeric BuffId as a
            // string.
            NGCWCFWebLeaderBuffVo tmpBuffVo = new NGCWCFWebLeaderBuffVo();
            tmpBuffVo.BuffId = data.BuffId;
            NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(data.BuffId, tmpBuffVo));

            string sBuffId = data.BuffId.ToString();
			return FindMsg(parser, data.Character.Name, sBuffId);
		}

		return null;
	}

	private static string SummonWorldBoss(NGCChatJsonParser parser, string json)
	{
		switch ((E_SUB_TYPE_OPEN_WORLD_BOSS)parser.SubType)
		{
			case E_SUB_TYPE_OPEN_WORLD_BOSS.OPEN:
			{
				CWorldBossRequest data = null;
				if (NGCWCFWebResult<CWorldBossRequest>.GetData(json, ref data))
				{
					// The map id is narrowed from Int64 to int and used to find the map row. That
					// row's WBMonsterPK and WBLevel then find the monster row, and the boss's
					// localized name becomes the second argument. A missing map, or a monster row
					// that is not an NGCDBMonsterBoss, yields null.
					int map = (int)data.Map;
					var orderedDBMapData = NGCDataMgr.Instance.DBNMapListB.Get(new DBMap(map), new DBMapComparer());
					if (null != orderedDBMapData)
					{
						var dbMonData = NGCDataMgr.Instance.DBMonsterListB.Get(new NGCDBMonster(orderedDBMapData.WBMonsterPK, orderedDBMapData.WBLevel), new NGCDBMonsterComparer())
									as NGCDBMonsterBoss;
					
						if (dbMonData != null)
						{
							return FindMsg(parser, data.Character.Name, 
								                   FLLocalizeMgr.Instance.Find(dbMonData.NAME_TEXT_ID));
						}
					}
				}
			}
			break;	
		}

		return null;
    }

    private static string Notice(NGCChatJsonParser parser, string json)
    {
        return null;
    }

    private static string Guild(NGCChatJsonParser parser, string json)
	{
		switch ((E_SUB_TYPE_GUILD)parser.SubType)
		{
			case E_SUB_TYPE_GUILD.JOIN:
			{
				CJoinGuildRequest data = null;
				if (NGCWCFWebResult<CJoinGuildRequest>.GetData(json, ref data))
				{
					// ChaInfo can be null, so guild acceptance is recorded only when the local
					// character is known and its name matches the joiner's.
					if (null != NGCCharacterMgr.Instance.ChaInfo && NGCCharacterMgr.Instance.ChaInfo.Name == data.Character.Name)
					{
						NGCGameDocument.Instance.SetGuildAccept(data.GuildUID, data.GuildName, data.GuildImageVersion);
					}
					// The buff info is stored on every join, whether or not the joiner is the
					// local character.
					NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(5001, data.EndTime, data.BuffId));

					return FindMsg(parser, data.Character.Name);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.LEAVE:
			{
				CLeaveGuildRequest data = null;
				if (NGCWCFWebResult<CLeaveGuildRequest>.GetData(json, ref data))
				{
					return FindMsg(parser, data.Character.Name);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.CHANGE_COMMENT_LEADER:
			{
				CChangeGuildCommentRequest data = null;
				if (NGCWCFWebResult<CChangeGuildCommentRequest>.GetData(json, ref data))
				{
					return FindMsg(parser);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.CHANGE_COMMENT_PRIVATE:
			{
				CChangeGuildPrivateCommentRequest data = null;
				if (NGCWCFWebResult<CChangeGuildPrivateCommentRequest>.GetData(json, ref data))
				{
					return FindMsg(parser, data.Comment);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.CHANGE_NOTY:
			{
				CChangeGuildNotiRequest data = null;
				if (NGCWCFWebResult<CChangeGuildNotiRequest>.GetData(json, ref data))
				{
					return FindMsg(parser);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.BUY_BUFF:
			{
				CBuyGuildBuffRequest data = null;
				if (NGCWCFWebResult<CBuyGuildBuffRequest>.GetData(json, ref data))
				{
					NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(5001, data.EndTime, data.BuffId));

					LobbyMgr.root.UI_Guild.UI_Main.UI_Info.BuyBuff(data.BuffId, data.EndTime);

					// EndTime and BaseTime.Tick are subtracted directly, and the difference goes
					// to TimeSpan(long), which counts 100-nanosecond ticks; an end time in the
					// past is clamped to zero. For example, a difference of 36,000,000,000 formats
					// as "01:00:00 " with a trailing space. Using TotalHours keeps spans over 24
					// hours in the hours field instead of rolling them into days.
					long sec = data.EndTime - ComNGCApp.root.BaseTime.Tick;
					if (sec < 0)
						sec = 0;
					TimeSpan end = new TimeSpan(sec);
					string value = string.Format("{0:D2}:{1:D2}:{2:D2} ", (long)end.TotalHours, end.Minutes, end.Seconds);

					// The guild level comes from the guild UI. GuildBuffValue is integer-divided
					// by 100, so 250 becomes 2.
					DBGuildLevel dBGuildLevel = NGCDataMgr.Instance.DBNGuildLevelDic.Get(LobbyMgr.root.UI_Guild.UI_Main.UI_Info.GuildLevel);
					int guildLevel = dBGuildLevel.GuildBuffValue/100;
					return FindMsg(parser, value, guildLevel);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.CHANGE_NAME:
			{
				CChangeGuildNameRequest data = null;
				if (NGCWCFWebResult<CChangeGuildNameRequest>.GetData(json, ref data))
				{
					return FindMsg(parser, data.Name);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.BAN:
			{
				CBanGuildRequest data = null;
				if (NGCWCFWebResult<CBanGuildRequest>.GetData(json, ref data))
				{
                    // SetGuildBan gets true only when the banned name is the local character's
                    // name; any other ban passes false.
                    if (null != NGCCharacterMgr.Instance.ChaInfo && NGCCharacterMgr.Instance.ChaInfo.Name == data.Character.Name)
                    {
                        NGCGameDocument.Instance.SetGuildBan(true);
                    }
                    else
                    {
                        NGCGameDocument.Instance.SetGuildBan(false);
                    }

                    return FindMsg(parser, data.Character.Name);
				}
			}
			break;

			case E_SUB_TYPE_GUILD.INVITED:
			{
				// A successful parse as the base CRequest is enough to show this text, which takes
				// no arguments.
				CRequest data = null;
				if (NGCWCFWebResult<CRequest>.GetData(json, ref data))
				{
					return FindMsg(parser);
				}
			}
			break;
		}

		return null;
	}
}
