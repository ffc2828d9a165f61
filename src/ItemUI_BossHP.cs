using UnityEngine.UI;

/// <summary>
/// A boss's health bar with its name, at the bottom of the screen: the enemy bar with a name.
/// </summary>
public class ItemUI_BossHP : ItemUI_EnemyHP
{
    public Text _Text_Name;

    /// <summary>
    /// Takes the enemy id's name and shows the part before the first '_', as the victory screen
    /// does.
    /// </summary>
    public void F_设置名字(string name)
    {
        _Text_Name.text = name.Split('_')[0];
    }
}
