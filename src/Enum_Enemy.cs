/// <summary>
/// Every enemy and boss; the value is the enemy's id in SOData_Enemy and in the save's beaten-boss
/// list, the name is shown on the boss bar and the victory screen.
/// </summary>
public enum Enum_Enemy
{
    小呱呱 = 10101,
    宝箱蟹 = 10102,
    罐子1 = 10201,
    不济谷柱子 = 10203,
    小黄龙 = 20101,
    寅虎 = 20102,
    赤尻马猴 = 20103,
    亢金星君 = 20201,
    黄眉 = 20202,
    黄眉_一阶段 = 20203,
    黄眉_二阶段 = 20204,
}
