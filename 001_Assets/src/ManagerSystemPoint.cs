/*
 * Awards score only once per object: Awake takes the base value from the first true type flag, and
 * SumarPuntos multiplies it by a medal factor from CounterTime (gold 3, silver 2, bronze 1) and by
 * estado before adding it to VariablesGlobales.score.
 */
using UnityEngine;

public class ManagerSystemPoint : MonoBehaviour {

    public bool soldado, tanque, bunker, turret, boos;
    int puntos = 0;
    bool hecho = false;

    void Awake()
    {
        if (soldado == true)
        {
            puntos = 86;
        }
        else if (tanque == true)
        {
            puntos = 964;
        }
        else if (bunker == true)
        {
            puntos = 964;
        }
        else if (turret == true)
        {
            puntos = 1125;
        }
        else if (boos == true)
        {
            puntos = 10000;
        }
    }

    void SumarPuntos(int estado)
    {
        // hecho is set even when no medal flag is on, so in that case this object never scores.
        if (hecho == false)
        {
            if (CounterTime.oroPoints == true)
            {
                Puntuar(3, estado);
            }
            else if (CounterTime.plataPoints == true)
            {
                Puntuar(2, estado);
            }
            else if (CounterTime.broncePoints == true)
            {
                Puntuar(1, estado);
            }
            hecho = true;
        }
    }

    void Puntuar(int multiplicador, int estado)
    {
        // Example: a soldier's 86 with silver (2) and estado 2 adds 344; puntos is overwritten
        // with that product.
        puntos = puntos * multiplicador * estado;
        VariablesGlobales.score = VariablesGlobales.score + puntos;
    }    
}
