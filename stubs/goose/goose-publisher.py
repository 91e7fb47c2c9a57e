#!/usr/bin/env python3
"""Stand-in for two IEDs publishing IEC 61850-8-1 GOOSE on the station bus: sends frames of two
control blocks on the loopback card (only), with stNum/sqNum and boolean, integer, float and
bit-string data changing. Needs root (a raw packet socket).
Usage: goose-publisher.py [count] [interval_s]   (sends count rounds, one frame per block each)"""
import socket, struct, sys, time

def tlv(tag, body):
    n = len(body)
    ln = bytes([n]) if n < 128 else (bytes([0x81, n]) if n < 256 else bytes([0x82]) + struct.pack(">H", n))
    return bytes([tag]) + ln + body

def uint(tag, v):
    return tlv(tag, v.to_bytes(4, "big").lstrip(b"\0") or b"\0")

def frame(dst, app, gcref, datset, goid, st, sq, data, vlan=None):
    pdu = (tlv(0x80, gcref.encode()) + uint(0x81, 2000) + tlv(0x82, datset.encode()) + tlv(0x83, goid.encode())
           + tlv(0x84, struct.pack(">I", int(time.time())) + b"\0\0\0\x0a") + uint(0x85, st) + uint(0x86, sq)
           + tlv(0x87, b"\0") + uint(0x88, 1) + tlv(0x89, b"\0") + uint(0x8A, len(data)) + tlv(0xAB, b"".join(data)))
    apdu = tlv(0x61, pdu)
    body = struct.pack(">HHHH", app, len(apdu) + 8, 0, 0) + apdu
    tag = struct.pack(">HH", 0x8100, (4 << 13) | vlan) if vlan is not None else b""
    return bytes.fromhex(dst.replace("-", "")) + bytes.fromhex("020000000001") + tag + b"\x88\xb8" + body

def values(i):
    b = tlv(0x83, b"\xff" if i % 2 else b"\0")
    n = tlv(0x85, struct.pack(">i", 100 + i).lstrip(b"\0") or b"\0")
    f = tlv(0x87, b"\x08" + struct.pack(">f", 1.5 * i))
    q = tlv(0x84, bytes([3, (i & 0xff), 0]))            # 13-bit quality
    return [b, n, f, tlv(0xA2, q + b)]

if __name__ == "__main__":
    count = int(sys.argv[1]) if len(sys.argv) > 1 else 10
    wait = float(sys.argv[2]) if len(sys.argv) > 2 else 1.0
    s = socket.socket(socket.AF_PACKET, socket.SOCK_RAW)
    s.bind(("lo", 0))
    for i in range(count):
        st = 1 + i // 3
        s.send(frame("01-0C-CD-01-00-01", 0x1001, "IED1LD0/LLN0$GO$GCB1", "IED1LD0/LLN0$DS1", "GOID1", st, i % 3, values(i)))
        s.send(frame("01-0C-CD-01-00-02", 0x1002, "IED2LD0/LLN0$GO$GCB2", "IED2LD0/LLN0$DS2", "GOID2", 1 + i, 0,
                     [tlv(0x83, b"\xff" if i % 3 == 0 else b"\0"), tlv(0x86, bytes([i & 0x7f]))], vlan=5))
        time.sleep(wait)
