/*
 * Declares ClassCc as an EggEpidem subclass with no added members.
 */
using UnityEngine;
public class ClassCc :EggEpidem{


}
