#!/usr/bin/env python3
"""Stand-in for two IEDs publishing IEC 61850-8-1 GOOSE on the station bus: sends frames of two
control blocks on the loopback card (only), with stNum/sqNum and boolean, integer, float and
bit-string data changing, and with --rgoose also R-GOOSE (IEC 61850-90-5 session, version 1, no
security) of a third block in a UDP datagram to 127.0.0.1 port 102. Needs root (a raw packet socket).
Usage: goose-publisher.py [--rgoose] [count] [interval_s]   (sends count rounds, one message per block each)"""
import socket, struct, sys, time

def tlv(tag, body):
    n = len(body)
    ln = bytes([n]) if n < 128 else (bytes([0x81, n]) if n < 256 else bytes([0x82]) + struct.pack(">H", n))
    return bytes([tag]) + ln + body

def uint(tag, v):
    return tlv(tag, v.to_bytes(4, "big").lstrip(b"\0") or b"\0")

def apdu(gcref, datset, goid, st, sq, data):
    pdu = (tlv(0x80, gcref.encode()) + uint(0x81, 2000) + tlv(0x82, datset.encode()) + tlv(0x83, goid.encode())
           + tlv(0x84, struct.pack(">I", int(time.time())) + b"\0\0\0\x0a") + uint(0x85, st) + uint(0x86, sq)
           + tlv(0x87, b"\0") + uint(0x88, 1) + tlv(0x89, b"\0") + uint(0x8A, len(data)) + tlv(0xAB, b"".join(data)))
    return tlv(0x61, pdu)

def frame(dst, app, gcref, datset, goid, st, sq, data, vlan=None, src="020000000001"):
    a = apdu(gcref, datset, goid, st, sq, data)
    body = struct.pack(">HHHH", app, len(a) + 8, 0, 0) + a
    tag = struct.pack(">HH", 0x8100, (4 << 13) | vlan) if vlan is not None else b""
    return bytes.fromhex(dst.replace("-", "")) + bytes.fromhex(src) + tag + b"\x88\xb8" + body

def rgoose(app, a):
    """Session header (SI 0xA1), SPDU length and number, version 1 with empty security fields, and
    one GOOSE payload element (tag 0x81, simulation, APPID, length of the APDU plus 2)."""
    payload = struct.pack(">BBHH", 0x81, 0, app, len(a) + 2) + a
    spdu = struct.pack(">IH", 1, 1) + bytes(12) + struct.pack(">I", len(payload)) + payload
    return bytes([0xA1, 0x18, 0x80, 0x16]) + struct.pack(">I", len(spdu)) + spdu

def values(i):
    b = tlv(0x83, b"\xff" if i % 2 else b"\0")
    n = tlv(0x85, struct.pack(">i", 100 + i).lstrip(b"\0") or b"\0")
    f = tlv(0x87, b"\x08" + struct.pack(">f", 1.5 * i))
    q = tlv(0x84, bytes([3, (i & 0xff), 0]))            # 13-bit quality
    return [b, n, f, tlv(0xA2, q + b)]

if __name__ == "__main__":
    args = [a for a in sys.argv[1:] if a != "--rgoose"]
    count = int(args[0]) if len(args) > 0 else 10
    wait = float(args[1]) if len(args) > 1 else 1.0
    s = socket.socket(socket.AF_PACKET, socket.SOCK_RAW)
    s.bind(("lo", 0))
    u = socket.socket(socket.AF_INET, socket.SOCK_DGRAM) if "--rgoose" in sys.argv else None
    for i in range(count):
        st = 1 + i // 3
        s.send(frame("01-0C-CD-01-00-01", 0x1001, "IED1LD0/LLN0$GO$GCB1", "IED1LD0/LLN0$DS1", "GOID1", st, i % 3, values(i)))
        s.send(frame("01-0C-CD-01-00-02", 0x1002, "IED2LD0/LLN0$GO$GCB2", "IED2LD0/LLN0$DS2", "GOID2", 1 + i, 0,
                     [tlv(0x83, b"\xff" if i % 3 == 0 else b"\0"), tlv(0x86, bytes([i & 0x7f]))], vlan=5, src="020000000002"))
        if u:
            u.sendto(rgoose(0x3003, apdu("IED3LD0/LLN0$GO$GCB3", "IED3LD0/LLN0$DS3", "GOID3", 1 + i, 0, values(i)[:3])),
                     ("127.0.0.1", 102))
        time.sleep(wait)
