/*
 * Keeps this object active while any caller holds a handle: Show activates it on the first handle,
 * and Close deactivates it when the last handle is removed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Otogi
{
  public class TouchBlock : MonoBehaviour
  {
    private static TouchBlock instance = null;
    public static TouchBlock Instance
    {
      get
      {
        if (null == instance)
        {
          // Transform.Find also finds an inactive child, which GameObject.Find would not, so the
          // lookup works while the blocker is hidden.
          instance = GameObject.Find("/TouchBlockCanvas").transform.Find("TouchBlock").GetComponent<TouchBlock>();
        }

        return instance;
      }
    }

    [System.Serializable]
    public class BlockHandle
    {
      public BlockType Type;
      public string StackTrace;
      public BlockHandle(BlockType type)
      {
        Type = type;
      }
    }

    public enum BlockType
    {
      Net,
      Load,
      Other,
    }

    [SerializeField]
    List<BlockHandle> blockList = new List<BlockHandle>();

    public BlockHandle Show(BlockType type = BlockType.Other)
    {
      if (0 == blockList.Count)
      {
        gameObject.SetActive(true);
      }

      var handle = new BlockHandle(type);
      blockList.Add(handle);
      return handle;
    }

    public void Close(BlockHandle handle)
    {
      if (null == handle)
      {
        Debug.LogError("handle == null");
        return;
      }

      if (0 < blockList.Count)
      {
        // Handles match by reference; closing an unknown or already closed handle changes nothing.
        blockList.Remove(handle);
        if (0 == blockList.Count)
        {
          gameObject.SetActive(false);
        }
      }
    }
  }
}
