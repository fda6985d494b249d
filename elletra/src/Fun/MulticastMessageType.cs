namespace Fun {
public enum MulticastMessageType {
  chat = 8,
}

}  // namespace Fun
