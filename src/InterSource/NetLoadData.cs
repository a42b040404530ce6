using UnityEngine;

namespace InterSource
{
  public class NetLoadData
  {
  }
}
