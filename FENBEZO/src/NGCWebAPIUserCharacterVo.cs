using UnityEngine;

public class NGCWebAPIUserCharacterVo
{
    public long user_character_pk { get; set; }
    public int character_pk { get; set; }							// 데이터(캐릭터)fk
    public string nic { get; set; }									// 유저가 정한 별명?
    public int exp { get; set; }									// 경험치
    public int fam { get; set; }									// 우애도
    public int level { get; set; }									// 레벨
    public int str { get; set; }									// 힘
    public int dex { get; set; }									// 민첩
    public int con { get; set; }									// 체력
    public int men { get; set; }									// 마력
    public int etc { get; set; }
    public int p_attack { get; set; }								// 물공
    public int m_attack { get; set; }								// 마공
    public int p_defense { get; set; }								// 물방
    public int m_defense { get; set; }								// 마방
    public int hit_rate { get; set; }								// 명중률
    public int critical_rate { get; set; }							// 치명타 확률
    public int avoid { get; set; }									// 회피율
    public int mental { get; set; }
    public int armor_ignore { get; set; }							// 공력무시율
    public int attack_speed { get; set; }							// 공속
    public int move_speed { get; set; }								// 이속
    public int gain_con { get; set; }								// 초당 체력 회복
    public int wearing_skill1 { get; set; }							// 장착한 스킬 pk1
    public int wearing_skill2 { get; set; }							// 장착한 스킬 pk2
    public int wearing_skill3 { get; set; }							// 장착한 스킬 pk3
    public int awaketime { get; set; }								// 각성 횟수
    public float p_attack_res { get; set; }							// 물리공격률 추가 강화 퍼센트	
    public float m_attack_res { get; set; }							// 마법공격률 추가 강화 퍼센트	
    public float p_defense_res { get; set; }						// 물리방어률 추가 강화 퍼센트	
    public float m_defense_res { get; set; }						// 마법방어률 추가 강화 퍼센트	
    public float con_res { get; set; }								// 체력치 추가 강화 퍼센트	
    public long friend_jinn { get; set; }							// 친구 점수
    public int corps_pk { get; set; }
    public int pvp_point { get; set; }
    public int next_exp { get; set; }								// 다양 경험치
    public int zero_exp { get; set; }								// 시작레벨에서 필요경험치?
    public string is_default { get; set; }							// 기본속성?
    public string reg_dt { get; set; }								// 등록시간?
    public int type { get; set; }									// 타입
    public int unity_id { get; set; }								// 유니티 id
    public int skin_id { get; set; }								// 스킨 id
    public int name_text_id { get; set; }							// 이름
    public string icon_text_id { get; set; }						// 아이콘
    public string res_text_id { get; set; }							// 이미지
    public int tooltip_text_id { get; set; }						// 툴팁
    public int weapon_client_pk { get; set; }						// 착용무기?
    public int armor_client_pk { get; set; }						// 착용방어구?
}
