/*
 * Specializes IndexBasedComponentCollection for HeroPickerCell components and adds no members of
 * its own.
 */
using UnityEngine;

public class HeroPickerRowCollection : IndexBasedComponentCollection<HeroPickerCell>
{ }
