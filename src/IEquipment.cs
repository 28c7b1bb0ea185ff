using System.Collections.Generic;

/// <summary>
/// 装备配置
/// </summary>
public interface IEquipmentConfig
{
    /// <summary>
    /// 装备id
    /// </summary>
    int Id { get; set; }

    /// <summary>
    /// 装备类型
    /// </summary>
    EquipmentType Type { get; set; }

    /// <summary>
    /// 生命值
    /// </summary>
    string Health { get; set; }

    /// <summary>
    /// 伤害值
    /// </summary>
    string Damage { get; set; }

    /// <summary>
    /// 默认显示品阶
    /// </summary>
    int DefaultGrade { get; set; }

    /// <summary>
    /// 默认显示Level
    /// </summary>
    int DefaultLevel { get; set; }

    /// <summary>
    /// 技能ID
    /// </summary>
    int SkillId { get; set; }

    /// <summary>
    /// 装备头像链接
    /// </summary>
    string HeadFGUIUrl { get; }

    /// <summary>
    /// 物品数据
    /// </summary>
    ObjectData GetObjectData { get; }

    /// <summary>
    /// 技能配置
    /// </summary>
    EquipmentSkillEduConfig SkillConfig { get; set; }

    /// <summary>
    /// 当前是否有技能
    /// </summary>
    bool HadSkill { get; }

    /// <summary>
    /// 伤害值
    /// </summary>
    float DamageValue { get; set; }

    /// <summary>
    /// 伤害值递增比率
    /// </summary>
    float DamageRate { get; set; }

    /// <summary>
    /// 生命值
    /// </summary>
    float HealthValue { get; set; }

    /// <summary>
    /// 生命值递增比例
    /// </summary>
    float HealthRate { get; set; }

    /// <summary>
    /// 技能提升次数（允许一个技能id，重复配置在不同的品阶上）
    /// </summary>
    int SkillCount { get; set; }

    /// <summary>
    /// 技能等级
    /// </summary>
    int SkillLevel { get; set; }

    /// <summary>
    /// 发送协议拉取表格数据
    /// </summary>
    void ReloadData();

    /// <summary>
    /// 根据品阶和等级读取装备Value数据
    /// </summary>
    /// <returns></returns>
    float GetValue(int grade, int level, string type, string valueType);

    /// <summary>
    /// 获取伤害值展示
    /// </summary>
    /// <returns></returns>
    string GetShowDamage();

    /// <summary>
    /// 获取血量展示
    /// </summary>
    /// <returns></returns>
    string GetShowHealth();

    /// <summary>
    /// 单独获取伤害数值
    /// </summary>
    int GetDamage(int damage, int grade, int level);

    /// <summary>
    /// 单独获取血量
    /// </summary>
    int GetHealth(int health, int grade, int level);
}

/// <summary>
/// 装备数据
/// </summary>
public interface IEquipmentData
{
    /// <summary>
    /// 服务端的ID，武器的id有唯一标示符
    /// </summary>
    int Id { get; set; }

    /// <summary>
    /// 基础表（weaponConfig.json）的ID
    /// </summary>
    int ConfigId { get; set; }

    /// <summary>
    /// 等级
    /// </summary>
    int Level { get; set; }

    /// <summary>
    /// 下一个等级
    /// </summary>
    int NextLevel { get; set; }

    /// <summary>
    /// 品阶
    /// </summary>
    int Grade { get; set; }

    /// <summary>
    /// 装配Foreman的实例ID（如果当前没有被装配，那么为0）
    /// </summary>
    int ForemanInstanceId { get; set; }

    /// <summary>
    /// 装备类型
    /// </summary>
    EquipmentType Type { get; set; }

    /// <summary>
    /// 装备配置
    /// </summary>
    IEquipmentConfig Config { get; set; }

    /// <summary>
    /// 随机数据
    /// </summary>
    Dictionary<string, object> Data { get; set; }

    /// <summary>
    /// 经验
    /// </summary>
    int Exp { get; set; }

    /// <summary>
    /// 最大经验
    /// </summary>
    int MaxExp { get; set; }

    /// <summary>
    /// 最大等级经验
    /// </summary>
    int MaxLevelExp { get; set; }

    /// <summary>
    /// 伤害值
    /// </summary>
    float Damage { get; set; }

    /// <summary>
    /// 伤害值递增比率
    /// </summary>
    float DamageRate { get; set; }

    /// <summary>
    /// 生命值
    /// </summary>
    float Health { get; set; }

    /// <summary>
    /// 生命值递增比例
    /// </summary>
    float HealthRate { get; set; }

    /// <summary>
    /// 最大等级，比如武器是15
    /// </summary>
    int MaxLevel { get; set; }

    /// <summary>
    /// 是否是等级上限
    /// </summary>
    bool IsMaxLevel { get; }

    /// <summary>
    /// 是否品阶达到上线
    /// </summary>
    bool IsMaxGrade { get; set; }

    /// <summary>
    /// 当前是否有技能
    /// </summary>
    bool HadSkill { get; }

    /// <summary>
    /// 技能提升次数（允许一个技能id，重复配置在不同的品阶上）
    /// </summary>
    int SkillCount { get; set; }

    /// <summary>
    /// 技能等级
    /// </summary>
    int SkillLevel { get; set; }

    /// <summary>
    /// 重新加载
    /// </summary>
    void ReloadData(Dictionary<string, object> data);

    /// <summary>
    /// 根据品阶和等级读取装备Value数据
    /// </summary>
    /// <returns></returns>
    float GetValue(int grade, int level, string type, string valueType);

    /// <summary>
    /// 获取伤害值展示
    /// </summary>
    /// <returns></returns>
    string GetShowDamage();

    /// <summary>
    /// 获取下一等级伤害值展示
    /// </summary>
    /// <returns></returns>
    string GetNextLevelShowDamage();

    /// <summary>
    /// 获取达到最大等级伤害值展示
    /// </summary>
    /// <returns></returns>
    string GetMaxLevelShowDamage();

    /// <summary>
    /// 获取血量展示
    /// </summary>
    /// <returns></returns>
    string GetShowHealth();

    /// <summary>
    /// 获取下一等级血量展示
    /// </summary>
    /// <returns></returns>
    string GetNextLevelShowHealth();

    /// <summary>
    /// 获取达到最大等级血量展示
    /// </summary>
    /// <returns></returns>
    string GetMaxLevelShowHealth();

    /// <summary>
    /// 单独获取伤害数值
    /// </summary>
    int GetDamage(int damage);

    /// <summary>
    /// 单独获取血量
    /// </summary>
    int GetHealth(int health);
}
