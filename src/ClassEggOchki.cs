/*
 * Egg part that sets its animation name to ochki before the base setup runs.
 */
using UnityEngine;

public class ClassEggOchki : ClassPartEgg
{
    public override void Start()
    {
        nameAnim = "ochki";
        base.Start();
    }
}
