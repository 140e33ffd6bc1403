/*
 * Declares the AWSServerConfig type, which has no fields or methods of its own.
 */
using UnityEngine;

public class AWSServerConfig
{
}
