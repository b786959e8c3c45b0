/*
 * Variant that hides itself at start and skips the base setup entirely.
 */
using UnityEngine;

public class ClassEggOchkiGood : ClassEggOchki
{
    public override void Start()
    {
        gameObject.SetActive(false);
    }
}
