/*
 * A drink that uses Drink's behaviour unchanged, with no ID of its own.
 */
using UnityEngine;

public class Juice : Drink
{

}
