using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using StateManager;

/// <summary>
/// Coins taken over all worlds and the progress flags. Guardar saves them in the game state; each
/// scene's copy reads them back on Awake.
/// </summary>
public class UIManager : MonoBehaviour
{
    public int monedas;

    void Awake()
    {
        // The holder of the game state loads the saved file when this scene has none yet.
        _ = StateManagerScript.instance;
        monedas = (int)StateManagerScript.GetPoints();
        foreach (FieldInfo bandera in Banderas())
        {
            bandera.SetValue(null, StateManagerScript.GetItemCollected(bandera.Name));
        }
    }

    public void Guardar()
    {
        StateManagerScript.SetPoints(monedas);
        foreach (FieldInfo bandera in Banderas())
        {
            StateManagerScript.SetItemCollected(bandera.Name, (bool)bandera.GetValue(null));
        }
        StateManagerScript.Save();
    }

    /// <summary>
    /// The coin flags of CoinsStage1-4 and the world flags of the selectors; not desbloqueo14-44,
    /// whose unlock animation plays once per run.
    /// </summary>
    static IEnumerable<FieldInfo> Banderas()
    {
        System.Type[] tipos = { typeof(CoinsStage1), typeof(CoinsStage2), typeof(CoinsStage3), typeof(CoinsStage4),
            typeof(SelectorDeNivelMundo1), typeof(SelectorDeNivelMundo2), typeof(SelectorDeNivelMundo3), typeof(SelectorDeNivelMundo4) };
        foreach (System.Type tipo in tipos)
        {
            foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (campo.FieldType == typeof(bool) && !campo.Name.StartsWith("desbloqueo"))
                {
                    yield return campo;
                }
            }
        }
    }
}
