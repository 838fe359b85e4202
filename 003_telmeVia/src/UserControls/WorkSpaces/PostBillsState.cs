/*
 * Holds a post-bills state key, its start time and a termination flag.
 */
using System;

namespace telmeVia.UserControls.WorkSpaces {
  public class PostBillsState {
    public DateTime Started { get; set; }

    public string StateKey { get; set; }

    public bool Terminated { get; set; }
  }
}
